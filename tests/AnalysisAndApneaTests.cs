/*
 * Drives the analysis list and the sleep apnea patient list end to end. Rows are inserted straight
 * into the analysis and sleepbreathbreak tables, the pages are opened, posted back or clicked, and
 * the results are checked against the rendered HTML, the exported sheets and the tables
 * themselves. Rows counts the regex matches of a marker that appears once per grid row: the
 * checkbox id suffix on the analysis list, or the hidden id field on the patient list.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace RMSSSWeb.Tests
{
    /// <summary>
    /// AnalysisList and SleepBreathBreakList.
    /// </summary>
    public class AnalysisAndApneaTests
    {
        private static int Analysis(int uid, string time, string result)
        {
            // Returns the al_id that the insert hands back through RETURNING.
            return (int)Db.Scalar("INSERT INTO analysis (uid, createtime, result) VALUES (@p0, @p1::timestamp, @p2) RETURNING al_id", uid, time, result);
        }

        private static int Patient(int uid, int state, string time = "2026-08-01 09:00")
        {
            // The default time serves the cases where only the state matters; returns the new
            // sbb_id.
            return (int)Db.Scalar("INSERT INTO sleepbreathbreak (uid, state, createtime) VALUES (@p0, @p1, @p2::timestamp) RETURNING sbb_id", uid, state, time);
        }

        private static int Rows(WebPage page, string marker)
        {
            return Regex.Matches(page.Html, marker).Count;
        }

        [Fact]
        public void AnalysesOfOneUserPageAndFilterByNameOrDate()
        {
            string name = Db.UniqueName("析");
            int uid = Db.User(name), other = Db.User(name + "乙");
            for (int i = 0; i < 11; i++)
            {
                // Days cycle 1, 2, 3 with i, so 07-01 and 07-02 get four analyses each (07-02 from
                // i = 1, 4, 7, 10) and 07-03 gets three.
                Analysis(uid, "2026-07-0" + (i % 3 + 1) + " 08:00", "结果" + i);
            }
            Analysis(other, "2026-07-01 08:00", "另一人");
            WebPage page = WebPage.Open("SleepAnalysis/AnalysisList.aspx?uid=" + uid);
            // Eleven rows for this user: a full first page of 10, then the remaining 1 on page 2.
            Assert.Equal(10, Rows(page, "\\$chk_IdI\""));
            Assert.Contains("DataChart.aspx?al_id=", page.Html);
            Assert.Equal(1, Rows(page.PostBack("AnalysisPage", "2"), "\\$chk_IdI\""));
            // The second user's name contains the first, so the name search finds both users: 11 +
            // 1 = 12 rows, all on one page of 20.
            Assert.Equal(12, Rows(WebPage.Open("SleepAnalysis/AnalysisList.aspx").Click("btnselect", "txtPName", name, "ddlPageSize", "20"), "\\$chk_IdI\""));
            WebPage byDate = page.PostBack("ddlWhich", "", "ddlWhich", "2");
            // Four is exactly the number of this user's analyses dated 07-02 from the loop above.
            Assert.Equal(4, Rows(byDate.Click("btnselect", "txtBeganTime", "2026-07-02", "txtEndTime", "2026-07-02"), "\\$chk_IdI\""));
            Assert.Equal(10, Rows(byDate.Click("btnselect", "txtBeganTime", "2026-07-02"), "\\$chk_IdI\""));
        }

        [Fact]
        public void AnalysesAreDeletedAndExported()
        {
            string name = Db.UniqueName("导");
            int uid = Db.User(name);
            int[] ids = { Analysis(uid, "2026-07-01 08:00", "甲"), Analysis(uid, "2026-07-02 08:00", "乙"), Analysis(uid, "2026-07-03 08:00", "丙") };
            WebPage page = WebPage.Open("SleepAnalysis/AnalysisList.aspx?uid=" + uid);
            WebPage export = page.Click("btnExport");
            Assert.Contains("DataListDatum.xls", export.Disposition);
            string sheet = Encoding.GetEncoding("GB2312").GetString(export.Body);
            // The export is decoded as GB2312; each row holds the user name, the date without time
            // or leading zeros, and the result.
            Assert.Contains("<td>" + name + "</td><td>2026/7/3</td><td>丙</td>", sheet);

            // Deletes the first record through its row's delete link, then the other two by
            // ticking their checkboxes; the final count must be 0, written as 0L because count(*)
            // is bigint.
            page = page.PostBack(page.Row("gvAnalysisList", "al_id=" + ids[0] + "\"", "lbtDel"), "");
            Assert.Contains("删除成功", page.Html);
            page = page.Click("btnADel_Case", page.Row("gvAnalysisList", "al_id=" + ids[1] + "\"", "chk_IdI"), "on",
                page.Row("gvAnalysisList", "al_id=" + ids[2] + "\"", "chk_IdI"), "on");
            Assert.Contains("删除成功", page.Html);
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM analysis WHERE uid = @p0", uid));
        }

        [Fact]
        public void PatientsAreSearchedAndPaged()
        {
            string name = Db.UniqueName("患");
            int man = Db.User(name), woman = Db.User(name, "女");
            // Eleven records for one user in state 1, dated 08-01, 08-02 and 08-03 in turn, plus
            // one in state 2 on 08-01 for a second user with the same name, so the name search
            // sees 12.
            for (int i = 0; i < 11; i++)
            {
                Patient(man, 1, "2026-08-0" + (i % 3 + 1) + " 09:00");
            }
            Patient(woman, 2);
            WebPage page = WebPage.Open("SleepBreathBreakMgr/SleepBreathBreakList.aspx").Click("btnSearch", "txtName", name);
            Assert.Equal(10, Rows(page, "\\$hfId\""));
            WebPage second = page.PostBack("AspNetPager1", "2");
            // Twelve matches paged by 10 leave 2 rows for page 2.
            Assert.Equal(2, Rows(second, "\\$hfId\""));
            Assert.Equal(1, Rows(second.Click("btnSearch", "ddlSex", "女"), "\\$hfId\""));
            Assert.Equal(12, Rows(second.PostBack("ddlPageSize", "", "ddlPageSize", "20"), "\\$hfId\""));
            // Only the second user's record is in state 2.
            Assert.Equal(1, Rows(page.Click("btnSearch", "ddlStateSelect", "2"), "\\$hfId\""));
            // UserFilter's end bound runs to midnight after 08-02, so the 09:00 records of that
            // day count: the four from i = 1, 4, 7, 10. The state 2 record on 08-01 falls outside
            // the range.
            Assert.Equal(4, Rows(page.Click("btnSearch", "txtCreateTimeStart", "2026-08-02", "txtCreateTimeEnd", "2026-08-02"), "\\$hfId\""));
            Assert.Contains("id=\"divNoData\"", page.Click("btnSearch", "txtName", name + "无").Html);
            // After reset, the name box must render without a value attribute.
            Assert.Contains("name=\"txtName\" id=\"txtName\" />", page.Click("btnReset").Html);
        }

        [Fact]
        public void PatientStateChangesOnlyWithAStateChosen()
        {
            string name = Db.UniqueName("态");
            int id = Patient(Db.User(name), 1);
            WebPage page = WebPage.Open("SleepBreathBreakMgr/SleepBreathBreakList.aspx").Click("btnSearch", "txtName", name);
            string ok = page.Row("repInfo", name, "btnOK");
            Assert.Contains("请选择一个患者当前的状态", page.PostBack(ok, "").Html);
            // The state dropdown is found by swapping btnOK for ddlState in the same row's control
            // name.
            WebPage done = page.PostBack(ok, "", ok.Replace("btnOK", "ddlState"), "3");
            Assert.Contains("信息修改成功", done.Html);
            Assert.Equal(3, Db.Scalar("SELECT state FROM sleepbreathbreak WHERE sbb_id = @p0", id));
        }

        [Fact]
        public void PatientsAreExportedFromThePageOrAllMatches()
        {
            string name = Db.UniqueName("出");
            for (int i = 0; i < 11; i++)
            {
                // Eleven users named name+0 through name+10, each with one record in state 2: more
                // than one page.
                Patient(Db.User(name + i), 2);
            }
            WebPage page = WebPage.Open("SleepBreathBreakMgr/SleepBreathBreakList.aspx").Click("btnSearch", "txtName", name);
            string current = Encoding.GetEncoding("GB2312").GetString(page.Click("btnImport").Body);
            // Exporting the current page yields the 10 rows on screen, with the phone number given
            // a leading apostrophe.
            Assert.Equal(10, Rows(new WebPage { Html = current }, "\\$hfId\""));
            Assert.Contains("'13800000000", current);
            WebPage all = page.Click("btnImport", "radCurrent", null, "scope", "radAll");
            Assert.Contains("SleepBreathBreak.xls", all.Disposition);
            // The charset that the body declares is read with ASCII first and then used to decode
            // the whole body.
            string charset = Regex.Match(Encoding.ASCII.GetString(all.Body), "charset=([\\w-]+)>").Groups[1].Value;
            all.Html = Encoding.GetEncoding(charset).GetString(all.Body);
            // The header row of the all-matches export is the same six columns that
            // GetAllByCondition builds, each cell styled with a width.
            Assert.Contains("<td>用户ID</td><td>姓名</td><td>性别</td><td>年龄</td><td>患者状态</td><td>电话号码</td>".Replace("<td>", "<td style='width:180px;'>"), all.Html);
            Assert.Equal(11, Rows(all, "<td>" + name + "\\d+</td><td>男</td>"));
            // 治疗中 is StateNames[2], the name for the state 2 given to each record.
            Assert.Equal(11, Rows(all, "<td>治疗中</td><td>13800000000</td>"));
        }
    }
}
