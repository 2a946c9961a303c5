/*
 * Page for entering a device-issue application. The first load fills in defaults, binds both type
 * lists from app settings and builds the department list as an indented tree. On send, the form is
 * read into a DeviceApplyInfo. The record is saved only if the patient has no pending application
 * of the same type, and then the patient fields are reset whatever the outcome.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using Lorbevel.Wrm.DeviceManager.BLL;
using Lorbevel.Wrm.DeviceManager.Model;
using RMSSSWeb.SleepDeviceApply.ApplyTool;
using Lorbevel.Wrm.Admin.Open;

namespace RMSSSWeb.SleepDeviceApply
{
    public class DeviceApplyInput : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlGenericControl ptitle;
        protected HiddenField hfPkId;
        protected TextBox txtPkId;
        protected Label Label4;
        protected TextBox txtName;
        protected HiddenField hfName;
        protected DropDownList ddlAppType;
        protected DropDownList ddlChildDeviceType;
        protected TextBox txtDeviceParamterConfigUrl;
        protected TextBox txtValidateCode;
        protected DropDownList ddlApplyDept;
        protected TextBox txtApplyOperator;
        protected TextBox txtRemark;
        protected TextBox txtApplyTime;
        protected Button btnSend;
        protected Label lblMessage;

        private BLLDeviceApplyInfo objBLLDeviceApplyInfo = new BLLDeviceApplyInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // These defaults are set only on first load; later postbacks keep whatever the
                // text boxes hold.
                txtApplyOperator.Text = "admin";
                txtApplyTime.Text = DateTime.Now.ToString();
                BindDDLBusinessType();
                BindDDLCollectType();
                ShowOrgTree();
            }
        }

        private void ShowOrgTree()
        {
            ddlApplyDept.Items.Clear();
            DataTable dt = UserOrganization.GetOrganizationDataTable();
            GetDropDownListItem(ddlApplyDept, dt, "0");
        }

        /// <summary>
        /// Adds every row whose parentid equals pid, using column 1 as text and column 0 as value.
        /// After each row it recurses into that row's children with a longer prefix, so children
        /// follow their parent directly. For example, a root row shows "├ name" and its child "├─┴
        /// name". pid goes into the filter unquoted, so ids are compared as numbers.
        /// </summary>
        public static void GetDropDownListItem(DropDownList ddlCtrl, DataTable dt, string pid, string toadd = "├")
        {
            //存在则往下扫描
            string strWhere = string.Format("parentid={0}", pid);
            DataRow[] list = dt.Select(strWhere);
            ListItem item;
            foreach (DataRow row in list)
            {
                item = new ListItem(toadd + " " + row[1].ToString(), row[0].ToString());
                ddlCtrl.Items.Add(item);
                GetDropDownListItem(ddlCtrl, dt, row[0].ToString(), toadd + "─┴");
            }
        }

        public int PatientId
        {
            // Reading this before a value is stored fails, because the missing ViewState entry
            // cannot be unboxed to int.
            get { return (int)this.ViewState["PatientId"]; }
            set { this.ViewState["PatientId"] = value; }
        }

        private void BindDDLBusinessType()
        {
            ddlAppType.Items.Clear();
            // The setting needs at least three comma-separated parts: part 0 is the text and part
            // 2 the value, and part 1 is not used. For example, "Sleep,x,5" gives text "Sleep" and
            // value "5". The value must be an integer because LoadDeviceApplyInfo parses it with
            // int.Parse.
            string[] BusinessTypes = ApplyTool.ApplyTool.BusinessType.Split(',');
            ddlAppType.Items.Add(new ListItem(BusinessTypes[0], BusinessTypes[2]));
        }

        private void BindDDLCollectType()
        {
            ddlChildDeviceType.Items.Clear();

            // Same three-part rule as the business type list: part 0 is the text and part 2 the
            // value.
            string[] CollectTypes = ApplyTool.ApplyTool.CollectType.Split(',');
            ddlChildDeviceType.Items.Add(new ListItem(CollectTypes[0], CollectTypes[2]));
        }


        protected void ddlChildDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A value of "-1" clears and disables the URL box; any other value fills in the fixed
            // config page name and enables it.
            if (ddlChildDeviceType.SelectedValue.Equals("-1"))
            {
                txtDeviceParamterConfigUrl.Text = string.Empty;
                txtDeviceParamterConfigUrl.Enabled = false;
            }
            else
            {
                txtDeviceParamterConfigUrl.Text = "DeviceParameterConfig.aspx";
                txtDeviceParamterConfigUrl.Enabled = true;
            }
        }

        private DeviceApplyInfo LoadDeviceApplyInfo()
        {
            DeviceApplyInfo objDeviceApplyInfo = new DeviceApplyInfo();
            // Patient id and name come from the hidden fields, not the visible text boxes.
            objDeviceApplyInfo.PatientPkId = hfPkId.Value.Trim();
            objDeviceApplyInfo.PatientName = hfName.Value.Trim();
            objDeviceApplyInfo.AppTypeId = int.Parse(ddlAppType.SelectedValue);
            objDeviceApplyInfo.ChildDeviceTypeId = ddlChildDeviceType.SelectedValue;
            objDeviceApplyInfo.DeviceParamterConfigUrl = txtDeviceParamterConfigUrl.Text.Trim();
            objDeviceApplyInfo.ValidateCode = txtValidateCode.Text.Trim();
            objDeviceApplyInfo.ApplyDeptName = ddlApplyDept.SelectedValue;
            objDeviceApplyInfo.ApplyOperator = txtApplyOperator.Text;
            // The time text was written with the current culture on first load, and DateTime.Parse
            // reads it back with the current culture. A value it cannot read throws before any
            // save.
            objDeviceApplyInfo.ApplyTime = DateTime.Parse(txtApplyTime.Text.Trim());
            // A new application is stored with a ProcessResult of 0.
            objDeviceApplyInfo.ProcessResult = 0;
            objDeviceApplyInfo.Remark = txtRemark.Text;
            return objDeviceApplyInfo;
        }

        protected void btnSend_Click(object sender, EventArgs e)
        {
            DeviceApplyInfo model = LoadDeviceApplyInfo();
            // CheckExists runs before Save, so a patient with an unprocessed application of the
            // same type gets a message and nothing is saved.
            if (objBLLDeviceApplyInfo.CheckExists(model.PatientPkId, model.AppTypeId))
            {
                lblMessage.Text = "该病人上次的设备发放申请尚未处理";
            }
            else
            {
                try
                {
                    // A false return from Save leaves the message label unchanged. Only exceptions
                    // thrown by Save are caught here; errors from LoadDeviceApplyInfo are not.
                    if (objBLLDeviceApplyInfo.Save(model) == true)
                    {
                        lblMessage.Text = "设备发放申请成功！";
                    }
                }
                catch (Exception)
                {
                    lblMessage.Text = "设备发放申请失败！";
                }
            }
            // Runs on every path, including the duplicate and failure cases.
            SetEmpty();
        }

        private void SetEmpty()
        {
            // The hidden fields are emptied while the visible boxes are set to "-1".
            hfName.Value = "";
            hfPkId.Value = "";
            txtName.Text = "-1";
            txtPkId.Text = "-1";
        }
    }
}
