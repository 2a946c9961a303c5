namespace RMSSSWeb
{
    public partial class WebDefault
    {
        protected global::RMSSSWeb.Controls.WebHeader WebHeader1;
        protected WebLeftMenu WebLeftMenu1;
        protected global::RMSSSWeb.Controls.WebBottom WebBottom;
    }
}
