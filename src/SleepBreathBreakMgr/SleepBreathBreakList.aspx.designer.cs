namespace RMSSSWeb.SleepBreathBreakMgr
{
    public partial class SleepBreathBreakList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lbTitleTag;
        protected global::System.Web.UI.WebControls.Label lbNameTag;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.Label lblStateSelec;
        protected global::System.Web.UI.WebControls.DropDownList ddlStateSelect;
        protected global::System.Web.UI.WebControls.Label lblCreateTime;
        protected global::System.Web.UI.WebControls.TextBox txtCreateTimeStart;
        protected global::System.Web.UI.WebControls.TextBox txtCreateTimeEnd;
        protected global::System.Web.UI.WebControls.Label lbSexTag;
        protected global::System.Web.UI.WebControls.DropDownList ddlSex;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.WebControls.Repeater repInfo;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divNoData;
        protected global::System.Web.UI.WebControls.Label lbl_NoData;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
        protected global::System.Web.UI.WebControls.RadioButton radCurrent;
        protected global::System.Web.UI.WebControls.RadioButton radAll;
        protected global::System.Web.UI.WebControls.Button btnImport;
    }
}
