/*
 * Static helpers shared by the web pages: text trimming, date formatting, user-type labels,
 * keyword screening of input strings, Excel-style exports and date-picker setup. The exports all
 * write straight to the current HTTP response and finish with End, so the caller's page output for
 * that request stops there. CreateExcel writes tab-separated text, SimpleCreateExcel writes an
 * HTML table, and the GridView and Repeater exports write whatever HTML the control renders.
 * Nothing in the class keeps state between calls.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;


namespace RMSSSWeb.App_Code
{
    /// <summary>
    /// CommonTool 的摘要说明
    /// </summary>
    public sealed class CommonTool
    {

        /// <summary>
        /// The private constructor and the sealed modifier stop instances and subclasses, so the
        /// class is used only through its static members.
        /// </summary>
        private CommonTool()
        {
        }

        /// <summary>
        ///截取字符串，超出长度为"....."
        /// </summary>
        /// <param name="obj">目标字符串</param>
        /// <param name="cutNum">截取数</param>
        /// <returns></returns>
        public static string CutString(object obj, int cutNum)
        {
            // ToString runs on the object, so a null obj throws. Text longer than cutNum keeps its
            // first cutNum characters and gets five dots added; for example "abcdef" with cutNum 3
            // gives "abc.....". Text of exactly cutNum characters is returned unchanged.
            if (obj.ToString().Length > cutNum)
                return obj.ToString().Substring(0, cutNum) + ".....";
            else
                return obj.ToString();
        }

        /// <summary>
        /// 将日期显示为yyyy-MM-dd
        /// </summary>
        /// <param name="obj">日期类型数据</param>
        /// <returns></returns>
        public static string FormatDateToString(object obj)
        {
            // The cast only works if obj is a boxed DateTime and throws otherwise. The short date
            // pattern comes from the current thread culture, so the output format changes with the
            // culture.
            return ((DateTime)obj).ToShortDateString();
        }

        /// <summary>
        /// 格式化日期
        /// </summary>
        /// <param name="obj">日期类型数据</param>
        /// <param name="format">格式</param>
        /// <returns></returns>
        public static string FormatDateToString(object obj, string format)
        {
            // Same cast rule as the overload above; format is passed to DateTime.ToString, so the
            // current culture still decides month names and separators.
            return ((DateTime)obj).ToString(format);
        }

        /// <summary>
        /// 转换用户类型为名称
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string ConverUTypeToName(int state)
        {
            string outName = string.Empty;
            // 1 and 2 each map to a label, and every other value, including 0 and negative
            // numbers, falls to the default label.
            switch (state)
            {
                case 1:
                    outName = "主用户";
                    break;
                case 2:
                    outName = "附属用户";
                    break;
                default:
                    outName = "无效用户";
                    break;
            }

            return outName;
        }

        public static string StringEncode(string target)
        {
            // Each matched character is replaced by one space, so the length of the text is kept.
            // The characters are equals signs, asterisks, semicolons, apostrophes, hyphens, angle
            // brackets and both slashes.
            return Regex.Replace(target, "/^|=|\\*|;|'|-|<|>|\\/|\\\\", " ");
        }
        /// <summary>
        /// sql注入验证
        /// </summary>
        /// <param name="Str"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool SqlIsSpecialCharacter(string Str, int type)
        {
            string str1;
            // Type 1 uses a keyword-only list. Any other type also checks for the apostrophe, the
            // asterisk and the word "and".
            if (type == 1)

                str1 = "exec |insert |select |delete |update |count |chr |mid |master |truncate |char |declare ";

            else

                str1 = "'|and|exec|insert|select|delete|update|count|*|chr|mid|master|truncate|char|declare";

            bool flag = false;
            try
            {
                // An empty string is never screened and returns false.
                if (Str != "")
                {
                    string[] strArray = str1.Split('|');
                    foreach (string s in strArray)
                    {
                        // Entries that start with a letter are trimmed and wrapped in word
                        // boundaries, so "Select x" matches "select" because case is ignored, but
                        // "selection" does not. Other entries, such as the apostrophe or asterisk,
                        // are escaped and match anywhere in the text.
                        if (Regex.IsMatch(Str, char.IsLetter(s[0]) ? "\\b" + s.Trim() + "\\b" : Regex.Escape(s), RegexOptions.IgnoreCase))
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }
            catch
            {
                // Any exception counts as a hit. For example, a null Str makes Regex.IsMatch
                // throw, so the method returns true.
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 导出excel表
        /// </summary>
        /// <param name="page">页面</param>
        /// <param name="dt">数据集</param>
        /// <param name="colHeaders">表头，多个用逗号分隔</param>
        /// <param name="FileName">导出的文件名</param>
        public static void CreateExcel(Page page, DataTable dt, string colHeaders, string FileName)
        {
            HttpResponse resp;
            resp = page.Response;
            // The body is written as gb2312 bytes, and the file name is URL-encoded as UTF-8 and
            // quoted so non-ASCII names survive in the header.
            resp.ContentEncoding = Encoding.GetEncoding("gb2312");
            resp.ContentType = "application/ms-excel;charset=UTF-8";
            resp.AppendHeader("Content-Disposition", "attachment;filename=" + "\"" + HttpUtility.UrlEncode(FileName, Encoding.UTF8) + "\"");
            string outputStr = "";
            int iCol = 0;
            DataRow[] rows = dt.Select();
            // colHeaders is written exactly as given, with no separator added, so the caller must
            // end it with its own newline if the rows are to start on a new line.
            resp.Write(colHeaders);
            foreach (DataRow row in rows)
            {
                for (iCol = 0; iCol < dt.Columns.Count; iCol++)
                {
                    if (iCol != dt.Columns.Count - 1)
                    {
                        // Cells are separated by tabs and each row ends with a newline. Embedded
                        // CRLF pairs become three spaces so a value cannot split a row.
                        outputStr += row[iCol].ToString().Replace("\r\n", "   ") + "\t";
                    }
                    else
                    {
                        outputStr += row[iCol].ToString().Replace("\r\n", "   ") + "\n";
                    }
                }
                resp.Write(outputStr);
                outputStr = "";
            }
            // End ends the response here, so nothing the page would render afterwards is sent.
            resp.End();
        }

        /// <summary>
        /// GridView 导出Excel
        /// </summary>
        /// <param name="responce"></param>
        /// <param name="gv"></param>
        /// <param name="fileName"></param>
        public static void GridViewExportExcel(HttpResponse responce, GridView gv, string fileName)
        {
            // ClearContent drops anything already buffered, so only the rendered grid reaches the
            // download.
            responce.ClearContent();//清空输出流
            responce.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
            responce.ContentType = "application/excel;charset=gb2312";
            System.IO.StringWriter tw = new System.IO.StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(tw);
            // The grid renders into an in-memory writer first, so its full HTML can be sent in one
            // Write.
            gv.RenderControl(hw);//GridView控件内容导出到Excel中
            responce.Write(tw.ToString());
            responce.End();
        }

        public static void RepeaterExportExcel(HttpResponse responce, Repeater rep, string fileName)
        {
            //设置输出流相关参数
            responce.ClearContent();//清空输出流
            // The charset label and the encoding used for the body are set separately, to UTF-8
            // and gb2312.
            responce.Charset = "UTF-8";//设置字符集 
            responce.AddHeader("Content-Disposition", "attachment; filename=" + fileName);//激活下载窗口，设置文件默认名 
            responce.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");//设置输出字符的编码方案 
            responce.ContentType = "application/ms-excel";//设置输出文件类型   

            //页面控件内容转换为字符串
            System.IO.StringWriter tw = new System.IO.StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(tw);            
            rep.RenderControl(hw);

            //输出到客户端
            responce.Write(tw.ToString());
            responce.End();
        }

        /// <summary>
        /// 导出excel表 专门用于导出结果信息对应
        /// </summary>
        /// <param name="page">页面</param>
        /// <param name="dt">数据集</param>
        /// <param name="colHeaders">表头，多个用逗号分隔</param>
        /// <param name="FileName">导出的文件名</param>
        public static void SimpleCreateExcel(Page page, DataTable dt, string colHeaders, string FileName)
        {
            HttpResponse resp;
            resp = page.Response;
            resp.ContentEncoding = Encoding.GetEncoding("gb2312");
            resp.ContentType = "application/ms-excel;charset=UTF-8";
            resp.AppendHeader("Content-Disposition", "attachment;filename=" + "\"" + HttpUtility.UrlEncode(FileName, Encoding.UTF8) + "\"");
            // The meta tag sent ahead of the table declares gb2312, matching the response
            // encoding, so the spreadsheet reader decodes the Chinese text correctly.
            resp.Write("<meta http-equiv=Content-Type content=text/html;charset=gb2312>");
            string outputStr = "";
            int iCol = 0;
            string outputStrTmp = "";
            int j = 0;
            DataRow[] rows = dt.Select();
            string[] sList = colHeaders.Split(',');
            // The header row always starts with a fixed serial-number column, then adds one cell
            // per comma-separated header. For example, "A,B" gives three header cells. The header
            // count is never checked against dt.Columns.Count.
            string outColHeaders = "<table border='1' cellpadding='0' cellspacing='0'><tr style='font-weight:bolder;text-align:center;'><td style='width:180px;'>序号</td>";
            for (iCol = 0; iCol < sList.Length; iCol++)
            {
                if (iCol == sList.Length - 1)
                {
                    outColHeaders += "<td style='width:180px;'>" + sList[iCol].ToString().Replace("\r\n", "   ") + "</td></tr>\n";
                }
                else
                {
                    outColHeaders += "<td style='width:180px;'>" + sList[iCol].ToString().Replace("\r\n", "   ") + "</td>";
                }
                
            }
            resp.Write(outColHeaders);
            int ix=0;
            foreach (DataRow row in rows)
            {
                // Each row gets a 1-based serial number first; with two rows the first cells read
                // 1 and 2.
                outputStrTmp += "<tr style='text-align:center;'><td>" + (ix + 1) + "</td>";
                for (j = 0; j < dt.Columns.Count; j++)
                {
                    if (j == dt.Columns.Count - 1)
                    {
                        outputStrTmp += "<td>" + row[j].ToString().Replace("\r\n", "   ") + "</td></tr>";
                    }
                    else
                    {
                        outputStrTmp += "<td>" + row[j].ToString().Replace("\r\n", "   ") + "</td>";
                    }
                }
                ix++;
            }
            // All data rows are built in one string and written in a single call after the loop.
            resp.Write(outputStrTmp);
            resp.End();
        }

        /// <summary>
        /// 对datePick控件进行初始化
        /// </summary>
        /// <param name="objTextBox"></param>
        public static void InitDatePicker(TextBox objTextBox)
        {
            //根据cookie中 语言文化设置对应语言
            string cultureStr = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            // An empty culture name, as with the invariant culture, is treated as Chinese.
            if (String.IsNullOrEmpty(cultureStr))
            {
                cultureStr = "zh-CN";
            }
            // Only zh-CN and en-US attach the onfocus picker call; any other culture leaves the
            // text box without a picker.
            if (cultureStr.Equals("zh-CN"))//中文
            {
                objTextBox.Attributes.Add("onfocus", "WdatePicker({lang:'zh-cn'})");
            }
            else if (cultureStr.Equals("en-US"))//英文
            {
                objTextBox.Attributes.Add("onfocus", "WdatePicker({lang:'en'})");
            }
        }
    }
}
