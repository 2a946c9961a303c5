/*
 * Tests the device application form and its user picker. The picker is checked for name search,
 * paging and page-size changes, with rows counted by their pick links. The form is checked for the
 * options it offers, and for the rule that a patient may hold only one unprocessed request at a
 * time, by reading the stored wrm_deviceapplyinfo row back with SQL.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace RMSSSWeb.Tests
{
    /// <summary>
    /// DeviceApplyInput and its user picker SleepUsersSelectForm.
    /// </summary>
    public class DeviceApplyTests
    {
        private const string Form = "SleepDeviceApply/DeviceApplyInput.aspx";

        private static int Picks(WebPage page)
        {
            // The page holds one more GoReturnValue( than it has pick rows, so that one is
            // subtracted.
            return Regex.Matches(page.Html, "GoReturnValue\\(").Count - 1;
        }

        [Fact]
        public void PickerSearchesAllUsersAndHonoursThePageSize()
        {
            string name = Db.UniqueName("选");
            int head = Db.User(name);
            // A known patientid lets the pick link's argument be checked exactly.
            Db.Scalar("UPDATE users SET patientid = 4242 WHERE uid = @p0", head);
            for (int i = 0; i < 10; i++)
            {
                Db.User(name, parentId: head);
            }
            WebPage picker = WebPage.Open("SleepDeviceApply/SleepUsersSelectForm.aspx").Click("btnSearch", "txtName", name);
            // The search covers members too: the head plus ten members make eleven matches, and
            // the first page shows ten of them.
            Assert.Equal(10, Picks(picker));
            // The link hands back the patientid and the name joined by a comma, as one quoted
            // argument.
            Assert.Contains("onclick=\"GoReturnValue(&#39;4242," + name + "&#39;);return false\"", picker.Html);
            Assert.Equal(1, Picks(picker.PostBack("anpUserPage", "2")));
            // Page size 20 shows all eleven matches on one page; a name that matches nothing shows
            // no rows.
            Assert.Equal(11, Picks(picker.PostBack("ddlPageSize", "", "ddlPageSize", "20")));
            Assert.Equal(0, Picks(picker.Click("btnSearch", "txtName", name + "无")));
        }

        [Fact]
        public void FormOffersTheConfiguredTypesAndTheDepartments()
        {
            WebPage form = WebPage.Open(Form);
            // A send that sets no type stores these first values, type 1 and child type 11, as the
            // stored row checked below shows.
            Assert.Contains("<option value=\"1\">睡眠监测设备发放</option>", form.Html);
            Assert.Contains("<option value=\"11\">睡眠监测仪</option>", form.Html);
            Assert.Contains("<option value=\"2\">├─┴ 睡眠监测室</option>", form.Html);
            Assert.Contains("value=\"admin\"", form.Html);
            Assert.Contains("getElementById('hfPkId')", form.Html);
            // The type select's onchange refers to ddlChildDeviceType.
            Assert.Matches("<select[^>]*onchange=[^>]*ddlChildDeviceType", form.Html);
        }

        [Fact]
        public void RequestIsStoredOnceWhileUnprocessed()
        {
            string name = Db.UniqueName("申");
            string id = Db.User(name).ToString();
            WebPage form = WebPage.Open(Form);
            // hfPkId carries the patient key that the picker would return; here the uid stands in
            // that place.
            WebPage sent = form.Click("btnSend", "hfPkId", id, "hfName", name, "ddlApplyDept", "2", "txtRemark", "首次");
            Assert.Equal("设备发放申请成功！", sent.Text("lblMessage"));
            // The stored row holds the type, child type, department, operator admin and
            // processresult 0, which marks the request as unprocessed.
            Assert.Equal("1|11|2|admin|0", Db.Scalar("SELECT concat_ws('|', apptypeid, childdevicetypeid, applydeptname, applyoperator, processresult) " +
                "FROM wrm_deviceapplyinfo WHERE patientpkid = @p0", id));
            // While processresult is 0, a second send is refused with a message, and the next send
            // succeeds only after the row is marked 1.
            Assert.Equal("该病人上次的设备发放申请尚未处理", form.Click("btnSend", "hfPkId", id, "hfName", name).Text("lblMessage"));
            Db.Scalar("UPDATE wrm_deviceapplyinfo SET processresult = 1 WHERE patientpkid = @p0", id);
            Assert.Equal("设备发放申请成功！", form.Click("btnSend", "hfPkId", id, "hfName", name).Text("lblMessage"));
        }
    }
}
