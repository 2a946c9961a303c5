/*
 * Tests the objective evaluation list and detail pages over rows written straight into osqe. The
 * list is checked for paging, for a page-size change that returns to page one, for the single
 * filter picked through ddlWhich (name, date range or score range), and for single and checked
 * deletion. The detail page is checked for the item scores and the disorder score it derives from
 * the stored letters.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace RMSSSWeb.Tests
{
    /// <summary>
    /// sleepObjectiveLog and SleepObjectiveDetail.
    /// </summary>
    public class ObjectiveTests
    {
        private const string List = "SleepLogManager/sleepObjectiveLog.aspx";

        /// <summary>
        /// Stores an evaluation; answers are the eight measured items in detail-page order, '-' for none.
        /// </summary>
        private static int Evaluation(int uid, string time, int score, string answers = "ABCDABCD")
        {
            // uid, time and score fill @p0 to @p2. The eight letters fill @p3 to @p10 in the
            // INSERT's column order, and each '-' becomes null.
            object[] values = new object[] { uid, time, score }.Concat(answers.Select(a => a == '-' ? null : a.ToString())).ToArray();
            return (int)Db.Scalar("INSERT INTO osqe (uid, createtime, score, latenttime, wakenum, suspendednum, totaltime, " +
                "sleepefficiency, shallowsleep, deepsleep, remsleep) VALUES (@p0, @p1::timestamp, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10) " +
                "RETURNING oi_id", values);
        }

        private static int Rows(WebPage page)
        {
            // Each grid row has one checkbox whose name ends in $chk_IdI, so the count of that
            // name is the number of rows shown.
            return Regex.Matches(page.Html, "\\$chk_IdI\"").Count;
        }

        [Fact]
        public void ListPagesAndAPageSizeChangeReturnsToPageOne()
        {
            string name = Db.UniqueName("评");
            int uid = Db.User(name);
            for (int i = 0; i < 11; i++)
            {
                // Eleven rows under one name give a first page of ten rows and a second page of
                // one.
                Evaluation(uid, "2026-06-01 07:00", 80);
            }
            WebPage page = WebPage.Open(List).Click("btnselect", "txtPName", name);
            Assert.Equal(10, Rows(page));
            Assert.Contains(name, page.Html);
            page = page.PostBack("OsqePage", "2");
            Assert.Equal(1, Rows(page));
            // Changing the page size while on page two shows all eleven rows, and the 1/1 page
            // label shows that the pager went back to page one.
            page = page.PostBack("ddlPageSize", "", "ddlPageSize", "20");
            Assert.Equal(11, Rows(page));
            Assert.Contains("第1/1页", page.Html);
        }

        [Fact]
        public void FiltersByNameDateRangeOrScoreRangeAndAnEmptyRangeShowsAll()
        {
            string name = Db.UniqueName("滤");
            int uid = Db.User(name);
            // The date and score filters do not use the name, since the panel drops txtPName. The
            // far-off times and scores above 900 therefore keep other rows out of these ranges.
            Evaluation(uid, "2031-07-01 23:00", 901);
            Evaluation(uid, "2031-07-03 01:00", 905);
            Evaluation(uid, "2031-07-05 01:00", 960);
            WebPage byDate = WebPage.Open(List).PostBack("ddlWhich", "", "ddlWhich", "2");
            Assert.Contains("txtBeganTime", byDate.Html);
            Assert.DoesNotContain("txtPName", byDate.Html);
            // The range ends on the second row's day and still takes that row at 01:00, while the
            // third row, two days later, falls outside it.
            Assert.Equal(2, Rows(byDate.Click("btnselect", "txtBeganTime", "2031-07-01", "txtEndTime", "2031-07-03")));
            long all = (long)Db.Scalar("SELECT count(*) FROM osqe");
            // A start alone drops the filter, so the total equals every osqe row.
            Assert.Contains("共" + all + "条", byDate.Click("btnselect", "txtBeganTime", "2031-07-01").Html);

            WebPage byScore = byDate.PostBack("ddlWhich", "", "ddlWhich", "3");
            Assert.Contains("txtScoreC", byScore.Html);
            // The range 900 to 910 matches the 901 and 905 rows but not 960.
            Assert.Equal(2, Rows(byScore.Click("btnselect", "txtScoreC", "900", "txtScoreD", "910")));
            Assert.Contains("共" + all + "条", byScore.Click("btnselect", "txtScoreC", "900").Html);
            // A single bound, or a bound that is not a number, likewise shows every row.
            Assert.Contains("共" + all + "条", byScore.Click("btnselect", "txtScoreC", "九百", "txtScoreD", "910").Html);
        }

        [Fact]
        public void DeletesOneAndTheCheckedEvaluations()
        {
            string name = Db.UniqueName("删");
            int uid = Db.User(name);
            int[] ids = { Evaluation(uid, "2026-06-01 07:00", 1), Evaluation(uid, "2026-06-02 07:00", 2), Evaluation(uid, "2026-06-03 07:00", 3) };
            WebPage page = WebPage.Open(List).Click("btnselect", "txtPName", name);
            // The row is found by the OsqeId in its detail link, and its delete link is posted
            // back.
            page = page.PostBack(page.Row("gvOsqeList", "OsqeId=" + ids[0] + "\"", "lbtDel"), "");
            Assert.Contains("删除成功", page.Html);
            page = page.Click("btnselect", "txtPName", name);
            // Both remaining rows are ticked, and one btnADel_Case post deletes them together.
            page = page.Click("btnADel_Case", page.Row("gvOsqeList", "OsqeId=" + ids[1] + "\"", "chk_IdI"), "on",
                page.Row("gvOsqeList", "OsqeId=" + ids[2] + "\"", "chk_IdI"), "on");
            Assert.Contains("删除成功", page.Html);
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM osqe WHERE uid = @p0", uid));
        }

        [Fact]
        public void DetailScoresEachItemAndTheDisorder()
        {
            string name = Db.UniqueName("详");
            int uid = Db.User(name, "女");
            // The letters BAB-DABC give item scores 2, 0, 0, 3, 2 and 1 and a disorder score of 3.
            // The stored score 77 is shown unchanged.
            WebPage detail = WebPage.Open("SleepLogManager/SleepObjectiveDetail.aspx?OsqeId=" + Evaluation(uid, "2026-06-01 07:00", 77, "BAB-DABC"));
            Assert.Equal(name, detail.Text("lblName"));
            Assert.Equal("女", detail.Text("lblSex"));
            string[] items = { "lblSleepTime", "lblTimeNum", "lblEfficiency", "lblShallowSleep", "lblSleeping", "lblREM", "lblDisorders", "lblScore" };
            Assert.Equal(new[] { "2", "0", "0", "3", "2", "1", "3", "77" }, items.Select(detail.Text));
            // Only the first three letters are set here. ACB gives a disorder score of 2, a
            // missing second letter gives 1, and ADD gives 0.
            Assert.Equal("2", WebPage.Open("SleepLogManager/SleepObjectiveDetail.aspx?OsqeId=" + Evaluation(uid, "2026-06-01 07:00", 1, "ACB-----")).Text("lblDisorders"));
            Assert.Equal("1", WebPage.Open("SleepLogManager/SleepObjectiveDetail.aspx?OsqeId=" + Evaluation(uid, "2026-06-01 07:00", 1, "A-C-----")).Text("lblDisorders"));
            Assert.Equal("0", WebPage.Open("SleepLogManager/SleepObjectiveDetail.aspx?OsqeId=" + Evaluation(uid, "2026-06-01 07:00", 1, "ADD-----")).Text("lblDisorders"));
            // A non-numeric OsqeId leaves the detail page blank rather than failing.
            Assert.Equal("", WebPage.Open("SleepLogManager/SleepObjectiveDetail.aspx?OsqeId=abc").Text("lblName"));
        }
    }
}
