/*
 * Code-behind for a login form with account, password, hidden salt and verification code fields
 * plus login and logout buttons. Nothing in the form is read or checked in this class.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Lorbevel.RMSSS.Service;
using Lorbevel.RMSSS.Entity;

namespace RMSSSWeb
{
    public class WebLogin : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected DropDownList language;
        protected Label lbUserName;
        protected Label lbRemberUser;
        protected TextBox txtAccount;
        protected Label lbPassword;
        protected TextBox txtPassword;
        protected HiddenField hdPassSalt;
        protected Label lbErrMsg;
        protected Label lbVerifyCode;
        protected TextBox txtVerifyCode;
        protected ImageButton ibtnLogin;
        protected ImageButton ibtnLogout;

        /// <summary>
        /// Runs on every request, postbacks included, and does nothing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
