/*
 * Code-behind for a page that only declares its form control and does nothing when it loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using RMSSSWeb.App_Code;

namespace RMSSSWeb
{
    public class DeskTop : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
