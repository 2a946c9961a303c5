/*
 * Code-behind for a navigation user control that declares server references to its grouped list
 * items and hyperlinks, and runs nothing on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace RMSSSWeb
{
    public class WebLeftMenu : System.Web.UI.UserControl
    {
        protected HtmlGenericControl Div1;
        protected HtmlGenericControl Li1;
        protected HyperLink hyLinkSleepUser;
        protected HtmlGenericControl Li2;
        protected HyperLink hyLinkSleepUserManager;
        protected HtmlGenericControl Div2;
        protected HtmlGenericControl Li3;
        protected HyperLink hyLinkAnalysisList;
        protected HtmlGenericControl Div3;
        protected HtmlGenericControl Li4;
        protected HyperLink hyLinkSleepLogManager;
        protected HtmlGenericControl Li5;
        protected HyperLink hyLinkSleepObjectiveLog;
        protected HtmlGenericControl Div4;
        protected HtmlGenericControl Li6;
        protected HyperLink hyLinkSleepBreathBreakList;
        protected HtmlGenericControl Div5;
        protected HtmlGenericControl Li7;
        protected HyperLink hyLinkDeviceApplyInput;

        /// <summary>
        /// No link text, target or visibility is set in code here; the fields only give server code
        /// access to those elements.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
