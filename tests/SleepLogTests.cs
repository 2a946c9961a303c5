/*
 * Tests the sleep questionnaire list, its detail page and UpdateScore.ashx over rows written
 * straight into sleeplog. The list is searched by name, sex, uid and date range, paged, reset, and
 * pruned by single and checked deletion. The detail page turns the sixteen answers into five part
 * scores and a subjective score, and puts them in a strAllScores string in its script. The handler
 * stores that string in sl_h to sl_l and sl_subjectivescore, and the list then shows the stored
 * value.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace RMSSSWeb.Tests
{
    /// <summary>
    /// SleepLogManager, SleepLogDetail and UpdateScore.ashx.
    /// </summary>
    public class SleepLogTests
    {
        private const string List = "SleepLogManager/SleepLogManager.aspx";

        /// <summary>
        /// Stores a questionnaire whose sixteen answers are given as one string, '-' for an empty answer.
        /// </summary>
        private static int Log(int uid, string answers, string time = "2026-05-01 22:00")
        {
            // uid and time fill @p0 and @p1. Range(2, 16) builds @p2 to @p17 for the sixteen
            // answers, in column order.
            object[] values = new object[] { uid, time }.Concat(answers.Select(a => a == '-' ? null : a.ToString())).ToArray();
            return (int)Db.Scalar("INSERT INTO sleeplog (uid, sl_createtime, sl_drinktea, sl_drinkwine, sl_heavysport, sl_hardlysleep, " +
                "sl_uptowashroom, sl_turbed, sl_choke, sl_feelcold, sl_feelhot, sl_feelhurt, sl_baddream, sl_wake, " +
                "sl_takemedicion, sl_keepclear, sl_difficult, sl_describe) VALUES (@p0, @p1::timestamp, " +
                string.Join(", ", Enumerable.Range(2, 16).Select(i => "@p" + i)) + ") RETURNING sl_id", values);
        }

        private static WebPage Search(string name, params string[] pairs)
        {
            return WebPage.Open(List).Click("btnSearch", new[] { "txtName", name }.Concat(pairs).ToArray());
        }

        /// <summary>
        /// The postback name of a repeater item's control, found by the sl_id in its hfValue.
        /// </summary>
        private static string Item(WebPage page, int slId, string control)
        {
            // A repeater item is found by its hidden field's rendered value, which holds the
            // sl_id.
            return page.Row("repInfo", "value=\"" + slId + "\" />", control);
        }

        private static int Items(WebPage page)
        {
            // Each repeater item has one field whose name ends in $hfValue, so the count of that
            // name is the number of items shown.
            return Regex.Matches(page.Html, "\\$hfValue\"").Count;
        }

        [Fact]
        public void ListSearchesAndPagesQuestionnaires()
        {
            string name = Db.UniqueName("问");
            int man = Db.User(name), woman = Db.User(name, "女");
            for (int i = 0; i < 11; i++)
            {
                // i % 3 + 1 spreads the eleven logs over three days. Days 1 and 2 get four logs
                // each (i = 0, 3, 6, 9 and 1, 4, 7, 10), and day 3 gets three.
                Log(man, "AAAAAAAAAAAAAAAA", "2026-05-0" + (i % 3 + 1) + " 22:00");
            }
            Log(woman, "BBBBBBBBBBBBBBBB", "2026-05-09 22:00");
            WebPage page = Search(name);
            Assert.Equal(10, Items(page));
            // Twelve logs in all leave two for page two at the default size of ten.
            Assert.Equal(2, Items(page.PostBack("AspNetPager1", "2")));
            Assert.Equal(1, Items(Search(name, "ddlSex", "女")));
            Assert.Equal(11, Items(Search(name, "txtUid", man.ToString(), "ddlPageSize", "20")));
            // A one-day range over day 2 finds the four logs worked out above, so the end bound
            // covers that whole day.
            Assert.Equal(4, Items(Search(name, "txtCreateTimeStart", "2026-05-02", "txtCreateTimeEnd", "2026-05-02")));
            // An unreadable start date drops the range, and all twelve logs count.
            Assert.Contains("共12条", Search(name, "txtCreateTimeStart", "不是日期", "txtCreateTimeEnd", "2026-05-02").Html);
            WebPage none = Search(name + "无");
            Assert.Contains("id=\"divNoData\"", none.Html);
            WebPage reset = page.Click("btnReset");
            // Reset renders txtName with no value attribute, so the name is cleared.
            Assert.Contains("name=\"txtName\" id=\"txtName\" />", reset.Html);
        }

        [Fact]
        public void DeletesOneAndTheCheckedQuestionnaires()
        {
            string name = Db.UniqueName("删");
            int uid = Db.User(name);
            int[] ids = { Log(uid, "AAAAAAAAAAAAAAAA"), Log(uid, "AAAAAAAAAAAAAAAA"), Log(uid, "AAAAAAAAAAAAAAAA") };
            WebPage page = Search(name);
            page = page.PostBack(Item(page, ids[0], "lbtDelete"), "");
            Assert.Contains("删除成功", page.Html);
            // The two remaining items are ticked, and one batch post deletes both.
            page = page.Click("btnBatchDeleteUser", Item(page, ids[1], "chk_IdI"), "on", Item(page, ids[2], "chk_IdI"), "on");
            Assert.Contains("批量删除成功", page.Html);
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM sleeplog WHERE uid = @p0", uid));
        }

        [Fact]
        public void DetailScoresTheAnswersAndTheHandlerStoresThem()
        {
            string name = Db.UniqueName("分");
            int uid = Db.User(name);
            // The fifteenth answer is empty. The twelfth, sl_wake, is D, and the detail page shows
            // it as the raw letter.
            int id = Log(uid, "ABBCAAAAAABDCB-D");
            WebPage list = Search(name);
            WebPage detail = list.PostBack(Item(list, id, "lbtSelect"), "");
            Assert.Equal(name, detail.Text("lblName"));
            Assert.Equal("D", detail.Text("lblWake"));
            string[] scores = { "lblBefore", "lblIn", "lblMedi", "lblDaily", "lblTotal", "lblSubjectiveScore" };
            Assert.Equal(new[] { "2", "5", "1", "1", "0", "50" }, scores.Select(detail.Text));

            string all = Regex.Match(detail.Html, "var strAllScores = '([^']*)'").Groups[1].Value;
            // The string is 'd' and the sl_id, followed by H, I, J, K, L and S, each with its
            // score. These letters match the columns checked below.
            Assert.Equal("d" + id + "H:2I:5J:1K:1L:0S:50", all);
            // The handler's reply is not read; only the stored columns are checked.
            WebPage.Open("SleepLogManager/UpdateScore.ashx?strAllScores=" + System.Uri.EscapeDataString(all));
            Assert.Equal("2|5|1|1|0|50", Db.Scalar("SELECT concat_ws('|', sl_h, sl_i, sl_j, sl_k, sl_l, sl_subjectivescore) FROM sleeplog WHERE sl_id = @p0", id));
            Assert.Contains("<td>50</td>", Search(name).Html);

            WebPage best = WebPage.Open("SleepLogManager/SleepLogDetail.aspx?sl_id=" + Log(uid, "AAAAAAAAAAAAAAAA"));
            // All A answers score 3, 6, 3, 3, 3 and 100, and all-empty answers give zeros rather
            // than an error.
            Assert.Equal(new[] { "3", "6", "3", "3", "3", "100" }, scores.Select(best.Text));
            WebPage empty = WebPage.Open("SleepLogManager/SleepLogDetail.aspx?sl_id=" + Log(uid, "----------------"));
            Assert.Equal(new[] { "0", "0", "0", "0", "0", "0" }, scores.Select(empty.Text));
        }

        [Fact]
        public void DetailWithoutAnIdReturnsToTheListOrStaysBlank()
        {
            // A missing sl_id leads back to the list, while an empty sl_id leaves the detail page
            // blank.
            Assert.EndsWith("/SleepLogManager/SleepLogManager.aspx", WebPage.Open("SleepLogManager/SleepLogDetail.aspx").Url.AbsolutePath);
            Assert.Equal("", WebPage.Open("SleepLogManager/SleepLogDetail.aspx?sl_id=").Text("lblName"));
        }
    }
}
