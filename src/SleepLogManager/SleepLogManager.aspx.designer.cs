namespace RMSSSWeb.SleepLogManager
{
    public partial class SleepLogManager
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lbTitleTag;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox txtName;

        protected global::System.Web.UI.WebControls.Label Label2;

        protected global::System.Web.UI.WebControls.TextBox txtUid;

        protected global::System.Web.UI.WebControls.Label Label3;

        protected global::System.Web.UI.WebControls.TextBox txtCreateTimeStart;

        protected global::System.Web.UI.WebControls.TextBox txtCreateTimeEnd;

        protected global::System.Web.UI.WebControls.Label Label4;

        protected global::System.Web.UI.WebControls.DropDownList ddlSex;

        protected global::System.Web.UI.WebControls.Button btnSearch;

        protected global::System.Web.UI.WebControls.Button btnReset;

        protected global::System.Web.UI.WebControls.Repeater repInfo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divNoData;

        protected global::System.Web.UI.WebControls.Label lbl_NoData;

        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;

        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;

        protected global::System.Web.UI.WebControls.Button btnBatchDeleteUser;
    }
}
