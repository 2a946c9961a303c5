/*
 * Lists analysis records for the user given by the uid query-string value in a paged grid,
 * filtered either by the name box or by a date range chosen in ddlWhich. GetAllAnalysis and
 * getTime each read the page-size drop-down and the pager's page number, ask the _analysis service
 * for one page plus the total count, and push both into the pager and the grid. Every handler
 * (search, paging, page-size change, single and batch delete) ends in one of those two methods, so
 * the grid is always rebuilt from the service. Export sends the rendered grid as a spreadsheet
 * download.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Lorbevel.RMSSS.Service.Interface;
using Wuqi.Webdiyer;
using Lorbevel.RMSSS.Entity;
using System.Text;
using Lorbevel.RMSSS.Service;

namespace RMSSSWeb.SleepAnalysis
{
    public partial class AnalysisList : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer service behind every query and delete on this page; a new one is created
        /// with each page instance.
        /// </summary>
        private IAnalysis _analysis = new Lorbevel.RMSSS.Service.Analysis_BLL();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request binds here; postbacks rebind from their own event handlers,
            // which run after Page_Load.
            if (!Page.IsPostBack)
            {
                GetAllAnalysis();
            }
        }

        /// <summary>
        /// Date-range query: both boxes must parse as dates, otherwise it falls back to the name
        /// query.
        /// </summary>
        public void getTime()
        {
            //如果为空或不是日期，则显示所有数据
            if (!DateTime.TryParse(txtBeganTime.Text, out DateTime beganTime) || !DateTime.TryParse(txtEndTime.Text, out DateTime endTime))
            {
                GetAllAnalysis();
            }
            else
            {
                //获取查询数据
                int pageSize = int.Parse(ddlPageSize.SelectedValue);
                string uid = Request.QueryString["uid"];
                // Moves the end to the last second of its day so records on the end date are
                // included; an end date entered without a time becomes 23:59:59 of that same day,
                // while the start stays at midnight.
                endTime = endTime.AddDays(1).AddSeconds(-1);
                //筛选相应数据
                int totalNum = 0;
                // Passes the pager's page number minus one, so page 3 is sent as 2; totalNum comes
                // back as the full match count that drives the pager's links.
                List<Analysis> analysislist = _analysis.GetAnalysisByTime(beganTime, endTime, uid, pageSize, (AnalysisPage.CurrentPageIndex - 1), out totalNum);
                // Pager and grid get the same size so the pager's page count matches what the
                // service returned; for example 45 records at 20 per page gives 3 pages.
                AnalysisPage.PageSize = pageSize;
                AnalysisPage.RecordCount = totalNum;
                gvAnalysisList.PageSize = pageSize;
                gvAnalysisList.DataSource = analysislist;
                gvAnalysisList.DataBind();
            }
        }

        /// <summary>
        /// Name query scoped to the uid from the query string; the name box text is passed as is,
        /// so an empty box matches whatever the service treats as no filter.
        /// </summary>
        public void GetAllAnalysis()
        {
            int pageSize = int.Parse(ddlPageSize.SelectedValue);
            string uid = Request.QueryString["uid"];

            int totalNum = 0;//结果的总数
            //取回所有记录
            List<Analysis> analysislist = _analysis.GetAnalysisById(txtPName.Text, uid, pageSize, AnalysisPage.CurrentPageIndex - 1, out totalNum);
            AnalysisPage.PageSize = pageSize;
            AnalysisPage.RecordCount = totalNum;
            gvAnalysisList.PageSize = pageSize;
            gvAnalysisList.DataSource = analysislist;
            gvAnalysisList.DataBind();
        }

        /// <summary>
        /// 数据分页
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static PagedDataSource DataPaging(PagedDataSource dataSource, int pageIndex, int pageSize)
        {
            // Paging is switched on only when the source holds more than one page; pageIndex is
            // taken as 1-based, so pageIndex 1 selects the source's page 0.
            if (dataSource.Count > pageSize)
            {
                dataSource.AllowPaging = true;
                dataSource.CurrentPageIndex = pageIndex - 1;
                dataSource.PageSize = pageSize;
            }

            return dataSource;
        }

        /// <summary>
        /// 格式化datetime
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string FormatDateToString(object obj)
        {
            // The cast throws if obj is not a boxed DateTime, including null or DBNull, so it
            // suits only columns that always hold a date.
            return ((DateTime)obj).ToShortDateString();
        }

        /// <summary>
        /// 删除改变状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvAnalysisList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string commandName = e.CommandName;
            // Only the grid's SelectedDel command is handled; any other row command does nothing.
            if (commandName == "SelectedDel")
            {
                // CommandArgument must hold a numeric record id or Convert.ToInt32 throws.
                int al_id = Convert.ToInt32(e.CommandArgument.ToString());
                bool blresult = _analysis.DelAnalysisById(al_id);
                // Whatever the outcome, the grid is reloaded through the name query, whichever
                // filter ddlWhich currently shows.
                if (blresult == true)
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('删除成功！');", true);
                    GetAllAnalysis();
                }
                else
                {
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('删除失败！');", true);
                    GetAllAnalysis();
                }
            }
        }


        protected void btnselect_Click(object sender, EventArgs e)
        {
            // Resets the pager before querying so a new filter starts from the first page instead
            // of one that may not exist in the new result.
            AnalysisPage.CurrentPageIndex = 0;
            // Value 1 selects the name filter and 2 the date range; any other value leaves the
            // grid as it was.
            if (ddlWhich.SelectedValue == "1")
            {
                GetAllAnalysis();
            }
            else if (ddlWhich.SelectedValue == "2")
            {
                getTime();
            }
        }


        protected void btnExport_Click(object sender, EventArgs e)
        {
            //初始化一个输出流
            HttpResponse response = Response;

            // Clears buffered page output so the download holds only the grid markup.
            response.ClearContent();
            response.AddHeader("Content-Disposition", "attachment; filename=DataListDatum.xls");
            // The grid's HTML table is sent with a spreadsheet content type and GB2312 text; only
            // the rows of the currently bound page are included, since the grid holds just that
            // page.
            response.ContentEncoding = Encoding.GetEncoding("GB2312");
            response.ContentType = "application/vnd.ms-excel";

            System.IO.StringWriter objStringWriter = new System.IO.StringWriter();
            HtmlTextWriter objHtmlTextWriter = new
            HtmlTextWriter(objStringWriter);

            gvAnalysisList.RenderControl(objHtmlTextWriter);

            response.Write(objStringWriter.ToString());
            // Ends the response so the page's own markup is not appended after the grid.
            response.End();
        }
        /// <summary>
        /// 重写VerifyRenderingInServerForm方法
        /// </summary>
        /// <param name="control"></param>
        public override void VerifyRenderingInServerForm(Control control)
        {

        }

        protected void btnADel_Case_Click(object sender, EventArgs e)
        {
            // Collects the data keys of checked rows; Rows[i] and DataKeys[i] share an index
            // because both come from the same bind.
            List<int> listId = new List<int>();
            //循环所有的记录行
            for (int i = 0; i < gvAnalysisList.Rows.Count; i++)
            {
                //把每一行强行转换为CheckBox
                CheckBox ck = gvAnalysisList.Rows[i].FindControl("chk_IdI") as CheckBox;
                //如果已经被选中，则添加到List列表内
                if (ck.Checked == true)
                {
                    listId.Add(int.Parse(gvAnalysisList.DataKeys[i].Value.ToString()));
                }
            }
            // The list is sent even when empty; the result flag picks the alert, and the grid is
            // reloaded by name either way.
            bool bl = _analysis.DelAnalysisBysId(listId);
            if (bl == true)
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('删除成功！');", true);
                GetAllAnalysis();
            }
            else
            {
                Page.ClientScript.RegisterStartupScript(this.GetType(), "", "alert('删除失败！');", true);
                GetAllAnalysis();
            }
        }

        protected void ddlWhich_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only toggles which inputs are visible; nothing is re-queried until search is
            // pressed.
            if (ddlWhich.SelectedValue == "1")
            {
                txtPName.Visible = true;
                txtBeganTime.Visible = false;
                lbl_.Visible = false;
                txtEndTime.Visible = false;
            }
            else
            {
                txtPName.Visible = false;
                txtBeganTime.Visible = true;
                lbl_.Visible = true;
                txtEndTime.Visible = true;
            }
        }

        protected void AnalysisPage_PageChanged(object sender, EventArgs e)
        {
            // Paging re-runs whichever query the selector shows; here any value other than 1 is
            // treated as the date range, unlike the search button.
            if (ddlWhich.SelectedValue == "1")
            {
                GetAllAnalysis();
            }
            else
            {
                getTime();
            }
        }
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new page size makes the old page number meaningless, so paging returns to the
            // start before re-querying.
            AnalysisPage.CurrentPageIndex = 0;
            if (ddlWhich.SelectedValue == "1")
            {
                GetAllAnalysis();
            }
            else
            {
                getTime();
            }
        }



        protected void gvAnalysisList_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // RowState is compared by equality, so a row whose state combines flags such as
            // Alternate with Selected or Edit gets no mouse-out colour; the colours restore the
            // alternating white and light-grey backgrounds.
            if (e.Row.RowState == DataControlRowState.Normal)
            {
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='#ffffff'");
            }
            else if (e.Row.RowState == DataControlRowState.Alternate)
            {
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='#f6f6f6'");
            }
            // Only data rows get the hover highlight; header and footer rows are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#E6FAFF'");
            }

        }
    }
}
