/*
 * Code-behind for a header user control whose page load does nothing.
 */
using RMSSSWeb.App_Code;
using System;
using System.Web;
using System.Web.UI;

namespace RMSSSWeb.Controls
{
    public partial class WebHeader : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }


    }
}
