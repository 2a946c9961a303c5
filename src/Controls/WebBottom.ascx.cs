/*
 * User control code-behind whose load handler does nothing, so the control shows only its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace RMSSSWeb.Controls
{
    public class WebBottom : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
