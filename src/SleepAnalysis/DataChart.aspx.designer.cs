namespace RMSSSWeb.SleepAnalysis
{
    public partial class DataChart
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlImage Img1;
        protected global::System.Web.UI.HtmlControls.HtmlTable tbDrawing;
        protected global::System.Web.UI.WebControls.Button btnClear;
    }
}
