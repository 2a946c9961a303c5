/*
 * Lists records from SleepBreathBreak_BLL in a repeater, filtered by name, sex, state and an
 * optional creation-time range, and paged by AspNetPager1. Every search, page change and page-size
 * change goes through InitialData, which builds the date pair, applies the page size and stores
 * the total that BindInfo returns as the pager's record count. Export either renders the
 * repeater's current page to an Excel file or fetches all matching rows as a DataTable. A state
 * edit posts back from a link button inside a repeater row and ends with client script that
 * reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service;
using RMSSSWeb.App_Code;
using System.Data;

namespace RMSSSWeb.SleepBreathBreakMgr
{
    public partial class SleepBreathBreakList : System.Web.UI.Page
    {
        public int i = 0;
        private SleepBreathBreak_BLL sbbBll = new SleepBreathBreak_BLL();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request; on postbacks the handlers below rebind when
            // they need to.
            if (!IsPostBack)
            {
                InitialData();  //初始化页面数据
            }
        }

        /// <summary>
        /// 初始化页面数据
        /// </summary>
        private void InitialData()
        {
            // Both entries stay at DateTime.MinValue unless both boxes have text, so a half-filled
            // range is passed as two empty dates. A failed parse also leaves that end at
            // DateTime.MinValue.
            DateTime[] dt = new DateTime[2];

            if (!string.IsNullOrEmpty(txtCreateTimeStart.Text.Trim()) && !string.IsNullOrEmpty(txtCreateTimeEnd.Text.Trim()))
            {
                DateTime.TryParse(txtCreateTimeStart.Text, out DateTime dts);
                DateTime.TryParse(txtCreateTimeEnd.Text, out DateTime dte);
                dt[0] = dts;
                dt[1] = dte;
            }
            // The page size must be set before BindInfo, which reads AspNetPager1.PageSize for the
            // query.
            AspNetPager1.PageSize = int.Parse(ddlPageSize.SelectedValue);
            AspNetPager1.RecordCount = BindInfo(dt);    //绑定页面数据并获得总记录数
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private int BindInfo(DateTime[] dt)
        {
            int rowCount = 0;       //总记录数
            // rowCount comes back as the total number of matching records, not the count on this
            // page. The name filter is encoded by CommonTool.StringEncode before trimming.
            List<SleepBreathBreak> sbbList = sbbBll.GetListByCondition(CommonTool.StringEncode(txtName.Text).Trim(), ddlSex.SelectedValue, Convert.ToInt32(ddlStateSelect.SelectedValue),
                                                 dt, AspNetPager1.CurrentPageIndex, AspNetPager1.PageSize, out rowCount);
            repInfo.DataSource = sbbList;
            repInfo.DataBind();

            //如果未查到记录则显示"暂无记录"
            divNoData.Visible = false;
            // Because rowCount is the overall total, the "no records" block shows only when
            // nothing matches at all.
            if (rowCount == 0)
            {
                divNoData.Visible = true;
            }
            return rowCount;
        }

        /// <summary>
        /// 导出信息
        /// </summary>
        protected void btnImport_Click(object sender, EventArgs e)
        {
            string scope = radCurrent.Checked ? "current" : "all";  //根据radioButton选择确定导出范围

            #region 导出当前页

            // The current-page branch exports what the repeater already holds, so it reflects the
            // last binding rather than a fresh query.
            if (scope == "current")
            {
                 // 解决手机号为纯数字时,导出excel的数据值为科学计数法的问题
                foreach (RepeaterItem ri in repInfo.Items)
                {
                    Label lblPhone = (Label)ri.FindControl("lblPhone");
                    if (lblPhone.Text != "")
                    {
                        // Only non-empty labels get the apostrophe, so empty phone cells stay
                        // empty in the export.
                        lblPhone.Text = "'" + lblPhone.Text;
                    }
                }
                CommonTool.RepeaterExportExcel(Response, repInfo, "SleepBreathBreak.xls");
            }
            #endregion
            else if (scope == "all") 
            {
                // The date range is built the same way as in InitialData: both boxes must be
                // filled, or both ends stay at DateTime.MinValue.
                DateTime[] dt = new DateTime[2];

                if (!string.IsNullOrEmpty(txtCreateTimeStart.Text.Trim()) && !string.IsNullOrEmpty(txtCreateTimeEnd.Text.Trim()))
                {
                    DateTime.TryParse(txtCreateTimeStart.Text, out DateTime dts);
                    DateTime.TryParse(txtCreateTimeEnd.Text, out DateTime dte);
                    dt[0] = dts;
                    dt[1] = dte;
                }
                DataTable dtall = sbbBll.GetAllByCondition(CommonTool.StringEncode(txtName.Text).Trim(), ddlSex.SelectedValue, Convert.ToInt32(ddlStateSelect.SelectedValue),
                                                 dt);
                // The header string gives six comma-separated column titles for the sheet.
                CommonTool.SimpleCreateExcel(this, dtall, "用户ID,姓名,性别,年龄,患者状态,电话号码", "SleepBreathBreak.xls");
            }
        }
        /// <summary>
        /// 重置按钮事件,清空查询条件
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Reset only clears the filters and does not rebind; the list changes on the next
            // search.
            txtName.Text = "";
            ddlSex.SelectedIndex = 0;
            ddlStateSelect.SelectedIndex = 0;
            txtCreateTimeStart.Text = "";
            txtCreateTimeEnd.Text = "";
        }

        /// <summary>
        /// 页码跳转按钮事件
        /// </summary>
        protected void AspNetPager1_PageChanged1(object sender, EventArgs e)
        {
            InitialData();
        }
        /// <summary>
        /// 页面大小的下拉列表选择事件
        /// </summary>
        protected void ddlPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Going back to the first page keeps the current index valid when a larger page size
            // yields fewer pages.
            AspNetPager1.CurrentPageIndex = 0;
            InitialData();
        }
        /// <summary>
        /// 搜索按钮点击事件
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // A new search starts at the first page, since the filtered result may have fewer
            // pages than the current index.
            AspNetPager1.CurrentPageIndex = 0;
            InitialData();
        }
        /// <summary>
        /// 修改状态确定按钮点击
        /// </summary>
        protected void btnOK_Click(object sender, EventArgs e)
        {
            // The sender's Parent is cast straight to RepeaterItem, so the link button must sit
            // directly in the item template and not inside another container.
            LinkButton lbtn = (LinkButton)sender;
            RepeaterItem ri = (RepeaterItem)lbtn.Parent;
            DropDownList ddlState = (DropDownList)ri.FindControl("ddlState");
            // State value 0 is the placeholder choice; it triggers an alert and nothing is saved.
            if (int.Parse(ddlState.SelectedValue) == 0)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "alert('请选择一个患者当前的状态！');", true);//执行客户端JS
            }
            else  //修改选择的一行记录
            {
                int _state = int.Parse(ddlState.SelectedValue);
                string _textName = ddlState.SelectedItem.Text;
                Label lblState = (Label)ri.FindControl("lblState");
                lblState.Text = _textName;
                ddlState.Height = 0;

                HiddenField hf = (HiddenField)ri.FindControl("hfId");
                int _sbbId = int.Parse(hf.Value);

                // The id comes from the row's hfId hidden field and must parse as an int. On both
                // success and failure the script navigates back to the list, which reloads it from
                // scratch.
                if (sbbBll.UpdateState(_state, _sbbId))
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "alert('信息修改成功！');location.href='SleepBreathBreakList.aspx';", true);
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "alert('信息修改失败！');location.href='SleepBreathBreakList.aspx';", true);
                }
            }
        }

        /// <summary>
        /// This empty override removes the check that controls render inside the server form, so
        /// the repeater can be rendered by itself for export.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
        }
    }
}
