/*
 * Code-behind for the default page; its load handler is empty, so the header, left menu and bottom
 * controls render as declared.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Lorbevel.RMSSS.Entity;
using RMSSSWeb.App_Code;

namespace RMSSSWeb
{
    public partial class WebDefault : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
             
        }
    }
}
