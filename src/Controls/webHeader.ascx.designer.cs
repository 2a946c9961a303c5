namespace RMSSSWeb.Controls
{
    public partial class WebHeader
    {
        protected global::System.Web.UI.WebControls.LinkButton lbnLogout;

        protected global::System.Web.UI.WebControls.Label lbProfileTag;

        protected global::System.Web.UI.WebControls.Label lbDesketTag;
    }
}
