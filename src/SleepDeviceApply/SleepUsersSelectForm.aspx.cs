/*
 * Shows users in a paged grid, filtered by name, so that one can be picked and its id and name
 * passed to client script. The first load, a search, a page change and a page-size change all end
 * in BindGridView. A search or a page-size change first sets the pager index to 0. BindGridView
 * takes the page size from the drop-down, asks the user service for one page plus the total count,
 * and rebinds the grid.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service;
using Lorbevel.RMSSS.Service.Interface;
using RMSSSWeb.App_Code;

namespace RMSSSWeb.SleepDeviceApply
{
    public class SleepUsersSelectForm : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlImage Img1;
        protected TextBox txtName;
        protected Button btnSearch;
        protected GridView gvUserList;
        protected AspNetPager anpUserPage;
        protected DropDownList ddlPageSize;

        IUsers userMgr = new Users_BLL();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                BindGridView();
            }
        }

        public void BindGridView()
        {
            int RecordCount = 0;
            this.anpUserPage.PageSize = int.Parse(this.ddlPageSize.SelectedValue);
            // The pager index minus one is passed, so pager index 1 asks for page index 0. The
            // total comes back through RecordCount and is handed to the pager so its page links
            // match the result.
            List<Users> list = userMgr.SelectUsers(this.txtName.Text.Trim(), -1,
                                                   "", null,
                                                   this.anpUserPage.CurrentPageIndex - 1,
                                                   this.anpUserPage.PageSize, ref RecordCount);
            this.anpUserPage.RecordCount = RecordCount;
            this.gvUserList.DataSource = list;
            this.gvUserList.DataBind();
        }

        protected void btnSearch_Click1(object sender, EventArgs e)
        {
            this.anpUserPage.CurrentPageIndex = 0;
            BindGridView();
        }

        protected void anppatient_PageChanged1(object sender, EventArgs e)
        {
            BindGridView();
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.anpUserPage.CurrentPageIndex = 0;
            BindGridView();
        }

        public static string CutString(object str)
        {
            return CommonTool.CutString(str, 9);
        }

        public static string LoadJSFun(object id, object name)
        {
            // Id and name are joined as "id,name" and JavaScript-string-encoded before being
            // placed inside quotes, so a quote in a name stays inside the literal. For id 7 and
            // name Li the result is GoReturnValue('7,Li');return false, where return false cancels
            // the default click action.
            return string.Format("GoReturnValue('{0}');return false",
                                 HttpUtility.JavaScriptStringEncode(string.Format("{0},{1}", id, name)));
        }

        protected void gvUserList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only Normal and Alternate rows get a mouse-out colour matching their own background,
            // while every data row gets the same mouse-over highlight.
            if (e.Row.RowState == DataControlRowState.Normal)
            {
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='#ffffff'");
            }
            else if (e.Row.RowState == DataControlRowState.Alternate)
            {
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='#f6f6f6'");
            }
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#E6FAFF'");
            }
        }
    }
}
