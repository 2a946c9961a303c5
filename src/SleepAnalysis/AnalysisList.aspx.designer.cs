namespace RMSSSWeb.SleepAnalysis
{
    public partial class AnalysisList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiddentype;

        protected global::System.Web.UI.WebControls.Label lblBRNum;

        protected global::System.Web.UI.WebControls.DropDownList ddlWhich;

        protected global::System.Web.UI.WebControls.TextBox txtPName;

        protected global::System.Web.UI.WebControls.TextBox txtBeganTime;

        protected global::System.Web.UI.WebControls.Label lbl_;

        protected global::System.Web.UI.WebControls.TextBox txtEndTime;

        protected global::System.Web.UI.WebControls.Button btnselect;

        protected global::System.Web.UI.WebControls.Button btnClear;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl demolargetable;

        protected global::System.Web.UI.WebControls.GridView gvAnalysisList;

        protected global::Wuqi.Webdiyer.AspNetPager AnalysisPage;

        protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;

        protected global::System.Web.UI.WebControls.Button btnExport;

        protected global::System.Web.UI.WebControls.Button btnADel_Case;
    }
}
