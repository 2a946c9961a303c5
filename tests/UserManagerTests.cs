/*
 * Drives the user pages as staff use them: the list's search and paging over head users, adding
 * and editing through AddOrUpdateSleepUser, the detail page's derived texts, family members under
 * a head, and deletion. The url_back_data value carries the list's criteria from page to page as
 * comma-separated fields, with the name first, the start and end dates third and fourth, and the
 * page number and page size last. With it, each form can return to the same list view. Results are
 * checked in the rendered HTML and in users rows read with SQL.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace RMSSSWeb.Tests
{
    /// <summary>
    /// SleepUserManager, SleepUserDetail and AddOrUpdateSleepUser as staff use them.
    /// </summary>
    public class UserManagerTests
    {
        private const string List = "SleepUserManager/SleepUserManager.aspx";

        private static WebPage Search(string name, params string[] pairs)
        {
            return WebPage.Open(List).Click("btnSearch", new[] { "txtName", name }.Concat(pairs).ToArray());
        }

        /// <summary>
        /// The postback name of a grid row's control, found by the uid in the row's lbl_ID.
        /// </summary>
        private static string Row(WebPage page, int uid, string control)
        {
            // A row is found by the lbl_ID span whose text is exactly the uid.
            return page.Row("gvUserList", "\">" + uid + "</span>", control);
        }

        private static int Members(int uid)
        {
            return (int)Db.Scalar("SELECT membernum FROM users WHERE uid = @p0", uid);
        }

        [Fact]
        public void ListSearchesHeadUsersAndPages()
        {
            string name = Db.UniqueName("列");
            // The woman is created earliest and the ten others later. The member under her is not
            // a head, so the list counts 11, shows 10 on page one and 1 on page two.
            int woman = Db.User(name, "女", createTime: "2026-02-01 15:00");
            for (int i = 0; i < 10; i++)
            {
                Db.User(name, createTime: "2026-02-03 10:00");
            }
            Db.User(name, parentId: woman);
            WebPage page = Search(name);
            Assert.Equal(10, Regex.Matches(page.Html, "_lbl_ID_\\d+\"").Count);
            Assert.Contains("共11条", page.Html);
            Assert.Contains("2026/02/01 15:00", page.Html);
            page = page.PostBack("anpUserPage", "2");
            Assert.Equal(1, Regex.Matches(page.Html, "_lbl_ID_\\d+\"").Count);

            Assert.Contains(">" + woman + "<", Search(name, "ddlSex", "女").Html);
            // A range that ends on the woman's creation day matches only her row.
            Assert.Equal(1, Regex.Matches(Search(name, "txtCreateTimeStart", "2026-01-31", "txtCreateTimeEnd", "2026-02-01").Html, "_lbl_ID_\\d+\"").Count);
            Assert.Equal(1, Regex.Matches(Search(name, "txtUid", woman.ToString()).Html, "_lbl_ID_\\d+\"").Count);
            // An unreadable start date drops the range, and all eleven heads count again.
            Assert.Contains("共11条", Search(name, "txtCreateTimeStart", "不是日期", "txtCreateTimeEnd", "2026-02-01").Html);
        }

        [Fact]
        public void AddHeadUserStoresItAndBackKeepsTheCriteria()
        {
            string name = Db.UniqueName("新");
            // The add form inherits the list's criteria, so its back value carries the name with
            // an empty uid and dates, page 1 and page size 20.
            WebPage form = Search("某", "ddlPageSize", "20").Post("AddOrUpdateSleepUser.aspx?cmd=ADD", "btnAddSleepUser", "x");
            Assert.Contains("新增主用户信息", form.Html);
            Assert.Contains("url_back_data=%e6%9f%90,,,,1,20", form.Html);
            WebPage done = form.Click("btnConfirm", "txtName", name, "txtAge", "35", "rblSex", "女", "selD_DrinkDo", "A",
                "txtD_DrinkTime", "5", "selD_DrinkNow", "B", "txtNoDrinkTime", "2", "rblD_DrinkMark", "F", "txtD_DrinkMarkOther", "药酒", "selP_SportDo", "A");
            Assert.Contains("操作成功", done.Html);
            // A B answer is stored with its years as 'B,2', and an F mark with its own text. A
            // head gets utype 1 and parent_id 0, and with no sports ticked p_sportitem is stored
            // empty.
            Assert.Equal("B,2|F,药酒|1|0|", Db.Scalar("SELECT d_drinknow || '|' || d_drinkmark || '|' || utype || '|' || parent_id || '|' || p_sportitem FROM users WHERE name = @p0", name));

            // The name in this link is encoded twice, since %25 is itself an encoded percent sign.
            // The list fills the name, the end date and the page size back in from it.
            WebPage back = WebPage.Open(List + "?url_back_data=%25e6%259f%2590,,2026-01-01,2026-01-02,1,20");
            Assert.Contains("value=\"某\"", back.Html);
            Assert.Contains("value=\"2026-01-02\"", back.Html);
            Assert.Contains("<option selected=\"selected\" value=\"20\">", back.Html);
        }

        [Fact]
        public void DetailShowsTheStoredFieldsWithABackLink()
        {
            string name = Db.UniqueName("详");
            // The markup in the name checks encoding. The list shows the name HTML-encoded and cut
            // short with dots, while the detail label gives the full text.
            int uid = Db.User(name + "<b>粗</b>");
            Db.Scalar("UPDATE users SET d_drinkdo = 'A', d_drinknow = 'B,2', s_smokedo = 'A', s_smokenow = 'B,3', p_sportdo = 'A', p_sportitem = '1,3', p_workoutweek = '4,30' WHERE uid = @p0", uid);
            WebPage list = Search(name);
            Assert.Contains(">" + name + "&lt;b.....<", list.Html);
            WebPage detail = list.PostBack(Row(list, uid, "lbtSelect"), "");
            Assert.Equal(name + "<b>粗</b>", detail.Text("lblName"));
            Assert.Equal("主用户", detail.Text("lblUType"));
            // Drinking 'B,2' and smoking 'B,3' become sentences built from the name and the years
            // after the comma.
            Assert.Equal(name + "<b>粗</b>戒酒2(年)了.", detail.Text("lblNoDrinkTime"));
            Assert.Equal(name + "<b>粗</b>戒烟3(年)了.", detail.Text("lblNoSmokeTime"));
            // A user with no drinking answers gets the text for never having drunk.
            Assert.Contains("不曾饮酒", WebPage.Open("SleepUserManager/SleepUserDetail.aspx?uid=" + Db.User(name)).Html);
            // p_workoutweek '4,30' shows its part after the comma in lblP_WorkoutWeek2.
            Assert.Equal("30", detail.Text("lblP_WorkoutWeek2"));
            // Opening the detail from a plain search builds the back link from the lowercased
            // encoded name, page 1 and page size 10.
            Assert.Contains("SleepUserManager.aspx?url_back_data=" + WebUtility.UrlEncode(name).ToLower() + ",,,,1,10", detail.Html);
        }

        [Fact]
        public void EditOpensFilledAndStoresTheChanges()
        {
            string name = Db.UniqueName("改");
            int uid = Db.User(name);
            WebPage list = Search(name);
            WebPage form = list.PostBack(Row(list, uid, "lbtUpdate"), "");
            Assert.Contains("修改用户信息", form.Html);
            Assert.Contains("value=\"" + name + "\"", form.Html);
            // Ticking checkbox items $1 and $3 with values 2 and 4 stores '2,4'. count(*) OVER ()
            // = 1 shows that the edit added no second row.
            WebPage done = form.Click("btnConfirm", "txtAge", "52", "selP_SportDo", "A", "cblP_SportItem$1", "2", "cblP_SportItem$3", "4");
            Assert.Contains("操作成功", done.Html);
            Assert.Equal("52|2,4|1", Db.Scalar("SELECT age || '|' || p_sportitem || '|' || count(*) OVER () FROM users WHERE name = @p0", name));

            // The row's control name comes from the earlier list. It still matches because the
            // same unique name finds the same single row in the same place.
            form = Search(name).PostBack(Row(list, uid, "lbtUpdate"), "");
            Assert.Contains("value=\"52\"", form.Html);
            Assert.Contains("修改用户信息", form.Html);
        }

        [Fact]
        public void EditMistakesAreReported()
        {
            // A uid with no cmd gives the invalid-operation message.
            Assert.Contains("无效操作!!!", WebPage.Open("SleepUserManager/AddOrUpdateSleepUser.aspx?uid=1").Html);
            string name = Db.UniqueName("错");
            WebPage form = WebPage.Open("SleepUserManager/AddOrUpdateSleepUser.aspx?cmd=ADD");
            string parseError = Assert.Throws<FormatException>(() => int.Parse("三十")).Message;
            // A non-numeric age shows int.Parse's FormatException message in lblViewUser, and no
            // row is stored.
            Assert.Equal(parseError, form.Click("btnConfirm", "txtName", name, "txtAge", "三十").Text("lblViewUser"));
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM users WHERE name = @p0", name));
        }

        [Fact]
        public void FamilyMembersAreAddedUpToTwoAndDeletedInFamilyView()
        {
            string name = Db.UniqueName("家");
            int head = Db.User(name);
            WebPage list = Search(name);
            // A head with no members has its member-view link disabled.
            Assert.Contains("aspNetDisabled", Regex.Match(list.Html, "<a[^>]*lbtSelectMember[^>]*>").Value);
            WebPage form = list.PostBack(Row(list, head, "lbtCreateMember"), "");
            Assert.Contains("新增附属用户信息", form.Html);
            // The member form needs only a name. The new row gets utype 2, and the head's
            // membernum rises to 1.
            Assert.Contains("操作成功", form.Click("btnConfirm", "txtName", name + "甲").Html);
            Assert.Equal(1, Members(head));
            Assert.Equal(2, (short)Db.Scalar("SELECT utype FROM users WHERE name = @p0", name + "甲"));
            int second = Db.User(name + "乙", parentId: head);
            // With membernum at 2, the add-member link is disabled, and so is the head's delete
            // link.
            Db.Scalar("UPDATE users SET membernum = 2 WHERE uid = @p0", head);

            list = Search(name);
            Assert.Contains("aspNetDisabled", Regex.Match(list.Html, "<a[^>]*lbtCreateMember[^>]*>").Value);
            Assert.Contains("aspNetDisabled", Regex.Match(list.Html, "<a[^>]*lbtDelete[^>]*>").Value);
            WebPage family = list.PostBack(Row(list, head, "lbtSelectMember"), "");
            // The family view hides the search panel and the row checkboxes.
            Assert.DoesNotContain("searchPanel", family.Html);
            Assert.DoesNotContain("chk_IdI", family.Html);
            Assert.Contains(name + "甲", family.Html);
            // Deleting a member in the family view removes its row and brings membernum from 2 to
            // 1. Back returns to the search view.
            family = family.PostBack(Row(family, second, "lbtDelete"), "");
            Assert.Contains("删除成功", family.Html);
            Assert.Equal(1, Members(head));
            Assert.DoesNotContain(name + "乙", family.Html);
            Assert.Contains("searchPanel", family.Click("btnBack").Html);
        }

        [Fact]
        public void DeletesOneUserAndTheCheckedRows()
        {
            string name = Db.UniqueName("删");
            int[] uids = { Db.User(name), Db.User(name), Db.User(name) };
            WebPage list = Search(name);
            list = list.PostBack(Row(list, uids[0], "lbtDelete"), "");
            Assert.Contains("删除成功", list.Html);
            // The two remaining rows are ticked, and one batch post deletes both.
            list = list.Click("btnBatchDeleteUser", Row(list, uids[1], "chk_IdI"), "on", Row(list, uids[2], "chk_IdI"), "on");
            Assert.Contains("批量删除成功", list.Html);
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM users WHERE name = @p0", name));
        }
    }
}
