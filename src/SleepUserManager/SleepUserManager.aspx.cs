/*
 * Searches and pages users, and can switch to a home view that lists one user's family members. In
 * search mode, InitialData reads the name, uid, sex, creation-date range and page size from the
 * controls, fetches one page from the user service and binds the grid. InitialPostData copies
 * those inputs into view-state properties after each search, page change or page-size change. Row
 * commands open detail or edit pages, delete users, or select a family. Selecting a family hides
 * the search controls and keeps the parent id in view state until the back button restores search
 * mode.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service.Interface;
using Lorbevel.RMSSS.Service;
using RMSSSWeb.App_Code;
using RMSSSWeb.SleepUserManager.CommandLib;

namespace RMSSSWeb.SleepUserManager
{
    public class SleepUserManager : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label lbTitleTag;
        protected HtmlGenericControl searchPanel;
        protected Label lbNameTag;
        protected TextBox txtName;
        protected Label lblUid;
        protected TextBox txtUid;
        protected Label lblCreateTime;
        protected TextBox txtCreateTimeStart;
        protected TextBox txtCreateTimeEnd;
        protected Label lbSexTag;
        protected DropDownList ddlSex;
        protected Button btnSearch;
        protected Button btnBack;
        protected GridView gvUserList;
        protected HtmlTable tbTool;
        protected AspNetPager anpUserPage;
        protected DropDownList ddlPageSize;
        protected Button btnAddSleepUser;
        protected Button btnBatchDeleteUser;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // A back-data value in the query string restores earlier search inputs before the
                // first query, so the page reopens with the same filters and page.
                string url_back_data = Request.QueryString[Url_ParamName_Defind.URL_BACK_DATA];
                if (!string.IsNullOrEmpty(url_back_data))
                {
                    SaveUrlBackData(url_back_data);
                }
                InitialData();
            }
        }

        /// <summary>
        /// 返回时是否存储查询条件
        /// </summary>
        /// <param name="url_back_data">返回时是否存储查询条件</param>
        private void SaveUrlBackData(string url_back_data)
        {
            // Expects exactly six comma-separated parts: URL-encoded name, uid, start date, end
            // date, page index and page size; any other count ignores the whole value. The name is
            // decoded after the split, so a comma encoded as %2C survives in it. The dates are
            // copied only when both parse, and the page index only when it is an integer. Uid and
            // page size are copied as they are.
            string[] spString = url_back_data.Split(new char[] { ',' });
            if (spString.Length == 6)
            {
                txtName.Text = Server.UrlDecode(spString[0]);
                txtUid.Text = spString[1];
                DateTime dtStart = DateTime.MinValue;
                DateTime dtEnd = DateTime.MinValue;
                if (DateTime.TryParse(spString[2], out dtStart) &&
                    DateTime.TryParse(spString[3], out dtEnd))
                {
                    txtCreateTimeStart.Text = spString[2];
                    txtCreateTimeEnd.Text = spString[3];
                }
                int pageIndex = 0;
                if (int.TryParse(spString[4], out pageIndex))
                {
                    anpUserPage.CurrentPageIndex = pageIndex;
                }
                ddlPageSize.SelectedValue = spString[5];
                InitialPostData();
            }
        }

        private void InitialData()
        {
            // The uid filter; if it does not parse, TryParse sets it to 0, not -1.
            string txtUidValue = txtUid.Text;
            int txtUidValueInt = -1;
            int.TryParse(txtUidValue, out txtUidValueInt);
            // Both entries start as DateTime.MinValue and are replaced only when both boxes have
            // text, so a start date without an end date, or the reverse, is not applied.
            DateTime[] dateTimeArray = new DateTime[2];
            if (!String.IsNullOrEmpty(txtCreateTimeStart.Text.Trim()) &&
                !String.IsNullOrEmpty(txtCreateTimeEnd.Text.Trim()))
            {
                // Text that is not a date stays DateTime.MinValue, which leaves the range unfiltered.
                DateTime.TryParse(txtCreateTimeStart.Text, out DateTime dtStart);
                DateTime.TryParse(txtCreateTimeEnd.Text, out DateTime dtEnd);
                dateTimeArray[0] = dtStart;
                dateTimeArray[1] = dtEnd;
            }
            //设置每页记录数
            anpUserPage.PageSize = int.Parse(ddlPageSize.SelectedValue);
            int recordCount = 0;
            // The pager index minus one is sent, and the returned total updates the pager so its
            // page links match the current filter.
            List<Users> list = userMgr.SelectUsers(this.txtName.Text.Trim(),
                                                   txtUidValueInt, 0, this.ddlSex.SelectedValue, dateTimeArray,
                                                   this.anpUserPage.CurrentPageIndex - 1,
                                                   this.anpUserPage.PageSize, ref recordCount);
            this.anpUserPage.RecordCount = recordCount;
            this.gvUserList.DataSource = list;
            this.gvUserList.DataBind();
        }

        /// <summary>
        /// 初始化家庭成员数据（主用户为所选择的家庭主）
        /// </summary>
        /// <param name="parentId">用户Id,及所选的家庭主Uid</param>
        private void InitialHomeData(int parentId)
        {
            // Lists all members of one parent in the same grid without paging; the pager keeps
            // whatever count it had before.
            this.gvUserList.DataSource = userMgr.SelectUsersByParentId(parentId);
            this.gvUserList.DataBind();
        }

        /// <summary>
        /// 批量删除用户信息
        /// </summary>
        /// <param name="sender">该操作</param>
        /// <param name="e">参数事件</param>
        protected void btnBatchDeleteUser_Click(object sender, EventArgs e)
        {
            // Collects ids only from checked rows of the page currently shown, reading each id
            // from the row's lbl_ID label. A label text that is not an integer makes int.Parse
            // throw.
            List<int> listId = new List<int>();
            foreach (GridViewRow item in gvUserList.Rows)
            {
                if (item.RowType == DataControlRowType.DataRow)
                {
                    CheckBox ck = item.FindControl("chk_IdI") as CheckBox;
                    if (ck != null && ck.Checked)
                    {
                        Label lbl_ID = item.FindControl("lbl_ID") as Label;
                        listId.Add(int.Parse(lbl_ID.Text));
                    }
                }
            }
            // With nothing checked, no call is made and no message appears. On success the grid is
            // requeried before the alert; on failure it is left as it was.
            if (listId.Count > 0)
            {
                bool isok = userMgr.BatchDeleteUserByUid(listId);
                if (isok)
                {
                    InitialData();
                    ClientScript.RegisterStartupScript(this.GetType(), "success", "alert('批量删除成功！');", true);
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "success",
                                                       "alert('服务器忙！批量删除失败！');", true);
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Resets to the first page and records the inputs before querying; InitialData itself
            // still reads the controls, not the view-state copies.
            anpUserPage.CurrentPageIndex = 0;
            InitialPostData();
            InitialData();
        }

        /// <summary>
        /// 所选的父Uid
        /// </summary>
        private int ParentId
        {
            // Stored as an int and read back through its string form. Reading it before anything
            // has set it fails, because the view-state entry is then null.
            get { return int.Parse(this.ViewState["ParentId"].ToString()); }
            set { this.ViewState["ParentId"] = value; }
        }
        /// <summary>
        /// 设置当前显示模式：为home模式时，隐藏 查询、选中列
        /// </summary>
        /// <param name="visible"></param>
        private void SetDisplayMode(bool visible)
        {
            // True means search mode and false means home mode. Columns 0 and 7 are hidden by
            // position, so the grid needs at least eight columns, and the back button shows only
            // when the rest is hidden.
            searchPanel.Visible = visible;
            gvUserList.Columns[7].Visible = visible;
            gvUserList.Columns[0].Visible = visible;
            btnBack.Visible = !visible;
            tbTool.Visible = visible;
        }

        protected void lbtSelect_Command(object sender, CommandEventArgs e)
        {
            // An empty command name does nothing, and every handled case uses the argument as a
            // user id. Server.Transfer to the detail or edit page ends processing of this request.
            string commandName = e.CommandName.Trim();
            string argument = e.CommandArgument.ToString();
            if (string.IsNullOrEmpty(commandName))
            {
                return;
            }
            switch (commandName)
            {
                case "Select":
                    Server.Transfer(string.Format("~/SleepUserManager/SleepUserDetail.aspx?{0}={1}", Url_ParamName_Defind.UID, argument));
                    break;
                case "Update":
                    Server.Transfer(string.Format("~/SleepUserManager/AddOrUpdateSleepUser.aspx?{0}={1}&{2}={3}", Url_ParamName_Defind.UID, argument, Url_ParamName_Defind.CMD, Cmd_Defind.UPDAT));
                    break;
                case "Del":
                    try
                    {
                        // The visible search panel tells which mode is active. In search mode the
                        // user is removed and the paged search rerun. In home mode a negative
                        // stored parent id stops silently; otherwise the member is deleted, the
                        // parent's member count updated and the member list reloaded.
                        if (searchPanel.Visible)
                        {
                            userMgr.RemoveUserByUid(int.Parse(argument));
                            InitialData();
                        }
                        else
                        {
                            if (ParentId < 0)
                            {
                                return;
                            }
                            userMgr.DeleteUserAndUpdateMemberNum(int.Parse(argument), ParentId);
                            InitialHomeData(ParentId);
                        }
                        ClientScript.RegisterStartupScript(this.GetType(), "success", "alert('删除成功!')", true);
                    }
                    catch (Exception)
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "errorInitial",
                            "alert('对不起!服务器忙!删除失败!请稍后再试!')", true);
                        return;
                    }
                    break;
                case "CreateMember":
                    Server.Transfer(string.Format("~/SleepUserManager/AddOrUpdateSleepUser.aspx?{0}={1}&{2}={3}", Url_ParamName_Defind.UID, argument, Url_ParamName_Defind.CMD, Cmd_Defind.CM));
                    break;
                case "SelectMember":
                    //隐藏面版搜索面版,设置返回按钮状态，隐藏删除列
                    SetDisplayMode(false);
                    // The parent id goes into view state so that later delete postbacks and the
                    // back button still know which family is shown.
                    int parentId = int.Parse(argument);
                    ParentId = parentId;
                    InitialHomeData(parentId);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public string name
        {
            // These six view-state properties hold strings and return null until InitialPostData
            // has set them.
            get { return (string)ViewState["name"]; }
            set { ViewState["name"] = value; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string uid
        {
            get { return (string)ViewState["uid"]; }
            set { ViewState["uid"] = value; }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string ts
        {
            get { return (string)ViewState["ts"]; }
            set { ViewState["ts"] = value; }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string te
        {
            get { return (string)ViewState["te"]; }
            set { ViewState["te"] = value; }
        }

        /// <summary>
        /// 当前页
        /// </summary>
        public string pageIndex
        {
            get { return (string)ViewState["pageIndex"]; }
            set { ViewState["pageIndex"] = value; }
        }

        /// <summary>
        /// 当前页大小
        /// </summary>
        public string pageSize
        {
            get { return (string)ViewState["pageSize"]; }
            set { ViewState["pageSize"] = value; }
        }

        private void InitialPostData()
        {
            name = txtName.Text;
            uid = txtUid.Text;
            ts = txtCreateTimeStart.Text;
            te = txtCreateTimeEnd.Text;
            // Page index is stored as text, taken from the pager after any reset, so searches and
            // page-size changes record 0.
            pageIndex = anpUserPage.CurrentPageIndex.ToString();
            pageSize = ddlPageSize.SelectedValue;
        }

        protected void anpUserPage_PageChanged(object sender, EventArgs e)
        {
            // The pager already holds the new index when this runs, so recording and requerying
            // both pick it up.
            InitialPostData();
            InitialData();
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            anpUserPage.CurrentPageIndex = 0;
            InitialPostData();
            InitialData();
        }

        public static string CutString(object str)
        {
            return CommonTool.CutString(str, 9);
        }

        public static string FormatDateToString(object date)
        {
            return CommonTool.FormatDateToString(date, "yyyy/MM/dd HH:mm");
        }

        /// <summary>
        /// 设置linkButton按钮不可用。
        /// <remarks>原因：1.用户添加家庭成员不能超过规定人数 2.当要删除的用户已经有家庭成员了，则不能删除。</remarks>
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        protected void gvUserList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Hover colours follow the same rule as elsewhere: only Normal and Alternate rows get
            // a mouse-out colour, and every data row gets the highlight.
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
                //当用户有家庭成员时，则不允许删除。当家庭成员已满时，则不允许创建成员
                HiddenField hfMemberNum = e.Row.FindControl("lbl_MemberNum") as HiddenField;
                // The member count comes from the row's hidden field. Two or more disables
                // creating members, more than zero disables deleting, and zero disables viewing
                // members. With one member, delete is disabled while create and view stay usable;
                // with two, only view stays usable.
                if (hfMemberNum != null)
                {
                    int nMemberNum = int.Parse(hfMemberNum.Value);
                    if (nMemberNum >= 2)//可以添加的最大家庭成员数为2人
                    {
                        LinkButton lbtCreateMember = e.Row.FindControl("lbtCreateMember") as LinkButton;
                        if (lbtCreateMember != null)
                        {
                            SetLinkButton(lbtCreateMember, "alert('家庭用户已满!家庭用户最多创建二个！');");
                        }
                    }
                    if (nMemberNum > 0)
                    {
                        LinkButton lbtDelete = e.Row.FindControl("lbtDelete") as LinkButton;
                        if (lbtDelete != null)
                        {
                            SetLinkButton(lbtDelete, "alert('不能删除有家庭成员的用户！请先删除附属成员！');");
                        }
                    }
                    else
                    {
                        LinkButton lbtSelectMember = e.Row.FindControl("lbtSelectMember") as LinkButton;
                        if (lbtSelectMember != null)
                        {
                            SetLinkButton(lbtSelectMember, "alert('该用户没有添加家庭成员！请先添加成员在查看！');");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 设置 lbt 属性
        /// </summary>
        /// <param name="lbtSource">要设置的LinkButton控件</param>
        /// <param name="onClientClick">单击事件JS脚本</param>
        private void SetLinkButton(LinkButton lbtSource,string onClientClick)
        {
            // Disables the link on the server, gives it an alert as its client click script and
            // the "cur" CSS class, so each disabled link carries its own message.
            lbtSource.Enabled = false;
            lbtSource.OnClientClick = onClientClick;
            lbtSource.CssClass = "cur";
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Returns to search mode, sets the stored parent id to 0 and reruns the paged search
            // with whatever is in the search boxes.
            SetDisplayMode(true);
            ParentId = 0;
            InitialData();
        }

        /// <summary>
        /// A new service object is made with each page instance before any event handler runs, even
        /// though the field is declared last.
        /// </summary>
        private IUsers userMgr = new Users_BLL();
    }
}
