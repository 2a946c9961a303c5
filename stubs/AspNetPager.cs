// Stand-in for Wuqi.Webdiyer.AspNetPager (outside paging control, not served by NuGet):
// only the members the pages use. Renders one link a page that posts back, sets
// CurrentPageIndex and raises PageChanged.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public class AspNetPager : WebControl, IPostBackEventHandler
    {
        public event EventHandler PageChanged;

        /// <summary>
        /// 1-based; 0 or less reads as the first page.
        /// </summary>
        public int CurrentPageIndex
        {
            get { return Math.Max(1, (int)(ViewState["CurrentPageIndex"] ?? 1)); }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int PageSize
        {
            get { return (int)(ViewState["PageSize"] ?? 10); }
            set { ViewState["PageSize"] = value; }
        }

        public int RecordCount
        {
            get { return (int)(ViewState["RecordCount"] ?? 0); }
            set { ViewState["RecordCount"] = value; }
        }

        private int PageCount
        {
            get { return Math.Max(1, (RecordCount + PageSize - 1) / PageSize); }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            CurrentPageIndex = int.Parse(eventArgument);
            if (PageChanged != null)
            {
                PageChanged(this, EventArgs.Empty);
            }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(string.Format("共{0}条 第{1}/{2}页 ", RecordCount, CurrentPageIndex, PageCount));
            // Draws a link for every page, with no first, previous, next or last buttons, unlike
            // AspNetPager, which limits how many page numbers it shows and adds those buttons.
            for (int i = 1; i <= PageCount; i++)
            {
                if (i == CurrentPageIndex)
                {
                    writer.Write(string.Format("<span>{0}</span> ", i));
                    continue;
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Href,
                    Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString(), true));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.Write(i);
                writer.RenderEndTag();
                writer.Write(" ");
            }
        }
    }
}
