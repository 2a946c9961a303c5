/*
 * Shows Osqe records in a paged grid with three filter modes picked by ddlWhich: value 1 by name,
 * 2 by date range, anything else by a score range. DataShow is the single dispatcher; search,
 * paging, page-size change and both kinds of delete all end in it, so the grid is always rebuilt
 * in the mode the selector shows. Each query method reads the page size and the pager's page
 * number, asks the _osqe service for one page plus the total, and loads both into pager and grid;
 * the date and score methods fall back to the name query when their inputs do not parse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Lorbevel.RMSSS.Service.Interface;
using Wuqi.Webdiyer;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service;

namespace RMSSSWeb.SleepLogManager
{
    public partial class SleepObjectiveLog : System.Web.UI.Page
    {
        /// <summary>
        /// Service used for every query and delete on the page.
        /// </summary>
        private IOsqe _osqe = new Osqe_BLL();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // The first load uses the name query with whatever the name box holds; postbacks
                // rebind from their event handlers.
                GetAllOsqe();
            }
        }

        //获取所有数据
        public void GetAllOsqe()
        {


            int pageSize = int.Parse(ddlPageSize.SelectedValue);
            // The service call below gets the pager's page number minus one, so page 1 is sent as
            // 0, and fills totalNum with the full match count.
            int totalNum = 0;
            //取回所有记录
            List<Osqe> osqelist = _osqe.GetOsqeByName(txtPName.Text, pageSize, OsqePage.CurrentPageIndex - 1, out totalNum);
            // Pager and grid share the page size so the links the pager draws from RecordCount
            // match the rows the service returned.
            OsqePage.PageSize = pageSize;
            OsqePage.RecordCount = totalNum;
            gvOsqeList.PageSize = pageSize;
            gvOsqeList.DataSource = osqelist;
            gvOsqeList.DataBind();
        }

        //根据时间获取数据
        public void GetOsqeByTime()
        {
            //如果为空或不是日期，则显示所有数据
            if (!DateTime.TryParse(txtBeganTime.Text, out DateTime beganTime) || !DateTime.TryParse(txtEndTime.Text, out DateTime endTime))
            {
                GetAllOsqe();
            }
            else
            {
                //获取查询数据
                int pageSize = int.Parse(ddlPageSize.SelectedValue);
                // Stretches the end date to its last second so the whole end day counts; an end
                // date without a time becomes 23:59:59 of that day, and the start stays at
                // midnight.
                endTime = endTime.AddDays(1).AddSeconds(-1);
                //筛选相应数据
                int totalNum = 0;
                List<Osqe> osqelist = _osqe.GetOsqeByTime(beganTime, endTime, pageSize, OsqePage.CurrentPageIndex - 1, out totalNum);
                OsqePage.PageSize = pageSize;
                OsqePage.RecordCount = totalNum;
                gvOsqeList.PageSize = pageSize;
                gvOsqeList.DataSource = osqelist;
                gvOsqeList.DataBind();
            }
        }

        //根据全局评分获取数据
        public void GetOsqeByScore()
        {
            //如果为空或不是整数，则显示所有数据
            if (!int.TryParse(txtScoreC.Text, out int scoreC) || !int.TryParse(txtScoreD.Text, out int scoreD))
            {
                // Both score bounds must parse as integers; a blank or non-numeric bound switches
                // to the name query.
                GetAllOsqe();
            }
            else
            {
                //获取查询数据
                int pageSize = int.Parse(ddlPageSize.SelectedValue);
                //筛选相应数据
                int totalNum = 0;
                List<Osqe> osqelist = _osqe.GetOsqeByScore(scoreC, scoreD, pageSize, OsqePage.CurrentPageIndex - 1, out totalNum);
                OsqePage.PageSize = pageSize;
                OsqePage.RecordCount = totalNum;
                gvOsqeList.PageSize = pageSize;
                gvOsqeList.DataSource = osqelist;
                gvOsqeList.DataBind();
            }
        }

        //筛选
        protected void btnselect_Click(object sender, EventArgs e)
        {
            // Resets to the first page before re-querying so a narrower filter does not leave the
            // pager past its last page.
            OsqePage.CurrentPageIndex = 0;
            DataShow();
        }


        //批量删除按钮
        protected void btnADel_Case_Click(object sender, EventArgs e)
        {
            List<int> listId = new List<int>();
            //循环所有的记录行
            for (int i = 0; i < gvOsqeList.Rows.Count; i++)
            {
                //把每一行强行转换为CheckBox
                CheckBox ck = gvOsqeList.Rows[i].FindControl("chk_IdI") as CheckBox;
                //如果已经被选中，则添加到List列表内
                if (ck.Checked == true)
                {
                    // DataKeys[i] lines up with Rows[i] because both come from the same bind, so
                    // the key read belongs to the checked row.
                    listId.Add(int.Parse(gvOsqeList.DataKeys[i].Value.ToString()));
                }
            }
            // Sent even with an empty list; either way the grid is redrawn through DataShow in the
            // current mode.
            bool bl = _osqe.DelOsqeByoId(listId);
            if (bl == true)
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('删除成功！');", true);
                DataShow();
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('删除失败！');", true);
                DataShow();
            }
        }

        protected void ddlWhich_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only switches which inputs show, with branches matching the modes DataShow
            // dispatches on; nothing is re-queried until search is pressed.
            if (ddlWhich.SelectedValue == "1")
            {
                txtPName.Visible = true;
                txtBeganTime.Visible = false;
                lbl_.Visible = false;
                txtEndTime.Visible = false;
                lbl_To.Visible = false;
                txtScoreC.Visible = false;
                txtScoreD.Visible = false;
            }
            else if (ddlWhich.SelectedValue == "2")
            {
                txtPName.Visible = false;
                txtBeganTime.Visible = true;
                lbl_.Visible = true;
                txtEndTime.Visible = true;
                lbl_To.Visible = false;
                txtScoreC.Visible = false;
                txtScoreD.Visible = false;
            }
            else
            {
                txtPName.Visible = false;
                txtBeganTime.Visible = false;
                lbl_.Visible = false;
                txtEndTime.Visible = false;
                lbl_To.Visible = true;
                txtScoreC.Visible = true;
                txtScoreD.Visible = true;
            }
        }

        //删除对应的数据状态
        protected void gvOsqeList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Handles only the single-row delete command; CommandArgument must be an integer id.
            if (e.CommandName == "SelectedDel")
            {
                int oi_id = Convert.ToInt32(e.CommandArgument.ToString());
                bool blresult = _osqe.DelOsqeById(oi_id);
                if (blresult == true)
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('删除成功！');", true);
                    DataShow();
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('删除失败！');", true);
                    DataShow();
                }
            }
        }

        //数据分页
        protected void OsqePage_PageChanged(object sender, EventArgs e)
        {
            DataShow();
        }
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new page size invalidates the old page number, so paging returns to the start.
            OsqePage.CurrentPageIndex = 0;
            DataShow();
        }

        //统一获取数据
        public void DataShow()
        {
            // Any value other than 1 or 2 falls to the score query, matching the last branch of
            // the visibility handler.
            if (ddlWhich.SelectedValue == "1")
            {
                GetAllOsqe();
            }
            else if (ddlWhich.SelectedValue == "2")
            {
                GetOsqeByTime();
            }
            else
            {
                GetOsqeByScore();
            }
        }

        //列表颜色改变
        protected void gvOsqeList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Equality checks mean a row whose state combines flags, such as Alternate with Edit,
            // gets no mouse-out colour.
            if (e.Row.RowState == DataControlRowState.Normal)
            {
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='#ffffff'");
            }
            else if (e.Row.RowState == DataControlRowState.Alternate)
            {
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='#f6f6f6'");
            }
            // Only data rows get the hover highlight.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#E6FAFF'");
            }
        }
    }
}
