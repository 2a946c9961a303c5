/*
 * Searches sleep logs by name, uid, sex and creation date range and shows one page at a time in a
 * repeater, with per-row detail and delete plus batch delete. Every path that changes the result
 * (first load, search, paging, page-size change and deletes) goes through InitialData, which reads
 * the filter boxes, sets the pager's page size and then calls BindInfo to fetch and bind a page
 * and return the total for the pager. The search and page-size handlers reset the pager first so
 * the new query starts at its first page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using RMSSSWeb.App_Code;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service;
using Lorbevel.RMSSS.Service.Interface;
using RMSSSWeb.SleepUserManager;



namespace RMSSSWeb.SleepLogManager
{
    public partial class SleepLogManager : System.Web.UI.Page
    {
        //创建睡眠日志管理类    
        private ISleepLog sleepMgr = new SleepLog_BLL();


        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                //初始化界面数据
                InitialData();
            }
        }


        #region --初始化界面数据--
        private void InitialData()
        {
            //标准化
            string strUid = CommonTool.StringEncode(txtUid.Text).Trim();
            int uidValue = -1;
            // If the uid box is empty or not a whole number, TryParse overwrites the -1 with 0, so
            // 0 is what reaches the service in that case.
            int.TryParse(strUid, out uidValue);

            DateTime[] arrDate = new DateTime[2];
            // The date pair is filled only when both boxes have text; otherwise, or when a box
            // does not parse, the entries stay DateTime.MinValue.
            if (!string.IsNullOrEmpty(txtCreateTimeStart.Text.Trim()) &&
                !string.IsNullOrEmpty(txtCreateTimeEnd.Text.Trim()))
            {
                DateTime.TryParse(txtCreateTimeStart.Text, out DateTime dts);
                DateTime.TryParse(txtCreateTimeEnd.Text, out DateTime dte);
                arrDate[0] = dts;
                arrDate[1] = dte;
            }

            //为分页控件赋值并绑定要显示的数据
            AspNetPager1.PageSize = int.Parse(ddlPageSize.SelectedValue);
            // PageSize must be set before BindInfo runs, since BindInfo reads it back from the
            // pager to size the query.
            AspNetPager1.RecordCount = BindInfo(uidValue, arrDate);
        }
        #endregion

        #region  --绑定睡眠日志信息--
        private int BindInfo(int uid, DateTime[] dt)
        {
            int IntRecordCount = 0;    //得到数据总条数
            // Passes the pager's current index unchanged, with the encoded, trimmed name and the
            // sex drop-down value; IntRecordCount returns the number of matches across all pages.
            List<SleepLog> LstSleeplog = sleepMgr.SelectSleepLog(this.AspNetPager1.CurrentPageIndex, this.AspNetPager1.PageSize, out IntRecordCount, CommonTool.StringEncode(txtName.Text).Trim(), uid, ddlSex.SelectedValue, dt);

            this.repInfo.DataSource = LstSleeplog;
            this.repInfo.DataBind();

            // Hidden first and shown only on a zero count, so the no-data message never lingers
            // after a search that finds rows.
            this.divNoData.Visible = false;

            if (IntRecordCount == 0)
            {
                this.divNoData.Visible = true;
            }

            return IntRecordCount;
        }


        #endregion

        #region --批量删除记录--
        protected void btnBatchDeleteUser_Click(object sender, EventArgs e)
        {
            //创建睡眠备忘录编号集合
            List<int> di_id = new List<int>(); //该备忘录的ID

            foreach (RepeaterItem rp in repInfo.Items)
            {
                CheckBox ckb = rp.FindControl("chk_IdI") as CheckBox;

                if (ckb != null && ckb.Checked)
                {
                    HiddenField hf = rp.FindControl("hfValue") as HiddenField;
                    // The row id comes from its hidden field, which must hold an integer or
                    // int.Parse throws.
                    di_id.Add(int.Parse(hf.Value));
                }
            }

            // Nothing is sent when no row is checked; on failure the list is not reloaded.
            if (di_id.Count > 0)
            {
                bool bl = sleepMgr.BatchDeleteSleepLogBysl_id(di_id);

                if (bl)
                {
                    InitialData();

                    ClientScript.RegisterStartupScript(this.GetType(), "", "alert('批量删除成功！');", true);
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "alert('服务器忙！批量删除失败！');", true);
                   
                }

            }
        }
        #endregion

        #region--搜索按钮事件--
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            AspNetPager1.CurrentPageIndex = 0;
            InitialData();
        }
        #endregion

        #region--行单击事件--
        protected void lbtSelect_Command(object sender, CommandEventArgs e)
        {
            string commandName = e.CommandName.Trim();
            // The id is converted before the command name is checked, so a non-numeric argument
            // throws even for an empty command.
            int di_id = Convert.ToInt32(e.CommandArgument);
            if (string.IsNullOrEmpty(commandName))
            {
                return;
            }

            switch (commandName)
            {
                case "Select"://数据详情
                    {
                        // Server.Transfer ends this page's processing and hands the request to the
                        // detail page with the id in sl_id.
                        Server.Transfer(string.Format("SleepLogDetail.aspx?sl_id={0}", di_id));
                        break;
                    }
                case "Del":  //删除
                    {
                        try
                        {
                            // Success is judged only by the absence of an exception; an exception
                            // from either the delete or the reload shows the failure alert.
                            sleepMgr.RemoveSleepLogBysl_id(di_id);
                            InitialData();

                            ClientScript.RegisterStartupScript(this.GetType(), "", "alert('删除成功！');", true);
                        }
                        catch (Exception)
                        {

                            ClientScript.RegisterStartupScript(this.GetType(), "", "alert('对不起!服务器忙!删除失败!请稍后再试！');", true);
                           
                        }
                        break;
                    }
            }
        }

        #endregion

        #region--分页--
        protected void AspNetPager1_PageChanged1(object sender, EventArgs e)
        {
            InitialData();
        }

        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            AspNetPager1.CurrentPageIndex = 0;
            InitialData();
        }


        #endregion

        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Only clears the filter inputs; the list stays as it is until search runs.
            this.txtName.Text = "";
            this.txtUid.Text = "";
            this.ddlSex.SelectedIndex = 0;
            this.txtCreateTimeStart.Text = "";
            this.txtCreateTimeEnd.Text = "";
        }
    }
}
