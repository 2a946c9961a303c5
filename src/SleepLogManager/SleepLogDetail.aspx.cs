/*
 * Shows one sleep-log record, found by the id in the query string, and works out questionnaire
 * scores from its answers. Page_Load checks the id, creates the sleep-log service and calls
 * InitialLogData only when the id parses as an integer. InitialLogData fills the personal and
 * answer labels and turns each answer letter into points. It groups the points into five component
 * scores plus a percentage and writes them to labels and to strAllScores. All of this runs only on
 * the first request, not on postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service.Interface;
using Lorbevel.RMSSS.Service;
using RMSSSWeb.App_Code;
using Lorbevel.Wrm.DeviceManager.BLL;
using Lorbevel.Wrm.DeviceManager.Model;
using Lorbevel.Wrm.Admin.Open;
using Lorbevel.Wrm.Admin.Open.DeviceManager;
using Wuqi.Webdiyer;

namespace RMSSSWeb.SleepLogManager
{
    public class SleepLogDetail : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label lbViewUser;
        protected Label lbBaseInfo;
        protected Label lblName;
        protected Label lblAge;
        protected Label lblSex;
        protected Label lblHeight;
        protected Label lblWeight;
        protected Label lblMarriageFlag;
        protected Label lblLastWork;
        protected Label lblEducationLevelName;
        protected Label lblUType;
        protected HtmlGenericControl fsHealthInfo;
        protected Label lbHealthInfoTag;
        protected Label lblDrinkTea;
        protected Label lblDrinkWine;
        protected Label lblHeavySport;
        protected Label lblHardlySleep;
        protected Label lblUpToWashRoom;
        protected Label lblTurbed;
        protected Label lblChoke;
        protected Label lblFeelCold;
        protected Label lblFeelHot;
        protected Label lblFeelHurt;
        protected Label lblBadDream;
        protected Label lblWake;
        protected HtmlGenericControl fsOthers;
        protected Label Label15;
        protected HtmlTable TbSmoke;
        protected Label lblTakeMedicion;
        protected Label lblKeepClear;
        protected Label lblDifficult;
        protected Label lblDescribe;
        protected HtmlGenericControl fsScore;
        protected Label Label1;
        protected HtmlTable Table1;
        protected Label lblBefore;
        protected Label lblIn;
        protected Label lblMedi;
        protected Label lblDaily;
        protected Label lblTotal;
        protected Label lblSubjectiveScore;
        protected Label lblCompostiteScore;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // A missing sl_id sends the browser to the log list, and Response.Redirect with
                // one argument also ends the response. An empty value just returns, and a
                // non-numeric one leaves every label empty.
                if (Request.QueryString["sl_id"] == null)
                {
                    Response.Redirect("SleepLogManager.aspx");
                }
                string strSl_id = Request.QueryString["sl_id"];
                if (string.IsNullOrEmpty(strSl_id))
                {
                    return;
                }
                int sl_id = 0;
                if (int.TryParse(strSl_id, out sl_id))
                {
                    // The service is created only here, so the null check in InitialLogData makes
                    // it do nothing unless a valid id has been parsed first.
                    this.sleepLog = new SleepLog_BLL();
                    InitialLogData(sl_id);
                }
            }
        }

        private ISleepLog sleepLog = null;
        /// <summary>
        /// Public, and starts empty; it holds the compact score string only after InitialLogData
        /// has run.
        /// </summary>
        public string strAllScores = "";
        /// <summary>
        /// 根据睡眠日志Id初始化Log数据视图
        /// </summary>
        /// <param name="sl_id">日志表Id</param>
        private void InitialLogData(int sl_id)
        {
            // Reads the record once, copies it to labels and derives all scores from the same
            // answer fields. Free-text profile fields are HTML-encoded, while age, height, weight
            // and the answer letters are assigned without encoding.
            if (sleepLog != null)
            {
                SleepLog sl = sleepLog.SelectSleepLogBysl_id(sl_id);
                this.lblName.Text = HttpUtility.HtmlEncode(sl.Name);
                this.lblAge.Text = sl.Age.ToString();
                this.lblSex.Text = HttpUtility.HtmlEncode(sl.Sex);
                this.lblHeight.Text = sl.Height.ToString();
                this.lblWeight.Text = sl.Weight.ToString();
                this.lblMarriageFlag.Text = HttpUtility.HtmlEncode(sl.MarriageFlag);
                this.lblLastWork.Text = HttpUtility.HtmlEncode(sl.LastWork);
                this.lblEducationLevelName.Text = HttpUtility.HtmlEncode(sl.EducationLevelName);
                this.lblUType.Text = CommonTool.ConverUTypeToName(sl.UType);
                this.lblDrinkTea.Text = sl.Sl_DrinkTea;
                this.lblDrinkWine.Text = sl.Sl_DrinkWine;
                this.lblHeavySport.Text = sl.Sl_HeavySport;
                this.lblHardlySleep.Text = sl.Sl_HardlySleep;
                this.lblUpToWashRoom.Text = sl.Sl_UpToWashRoom;
                this.lblTurbed.Text = sl.Sl_Turbed;
                this.lblChoke.Text = sl.Sl_Choke;
                this.lblFeelCold.Text = sl.Sl_FeelCold;
                this.lblFeelHot.Text = sl.Sl_FeelHot;
                this.lblFeelHurt.Text = sl.Sl_FeelHurt;
                this.lblBadDream.Text = sl.Sl_BadDream;
                this.lblWake.Text = sl.Sl_Wake;
                this.lblTakeMedicion.Text = sl.Sl_TakeMedicion;
                this.lblKeepClear.Text = sl.Sl_KeepClear;
                this.lblDifficult.Text = sl.Sl_Difficult;
                this.lblDescribe.Text = sl.Sl_Describe;

                // Every question scores the same way: answer A gives 3, B gives 2, C gives 1, and
                // any other value, including null or a lower-case letter, leaves 0.
                int score_A = 0;//H
                switch (sl.Sl_DrinkTea)//喝茶
                {
                    case "A":
                        score_A = 3;
                        break;
                    case "B":
                        score_A = 2;
                        break;
                    case "C":
                        score_A = 1;
                        break;
                }
                int score_B = 0;//H
                switch (sl.Sl_DrinkWine)//喝酒
                {
                    case "A":
                        score_B = 3;
                        break;
                    case "B":
                        score_B = 2;
                        break;
                    case "C":
                        score_B = 1;
                        break;
                }
                int score_C = 0;//H
                switch (sl.Sl_HeavySport)//运动强度
                {
                    case "A":
                        score_C = 3;
                        break;
                    case "B":
                        score_C = 2;
                        break;
                    case "C":
                        score_C = 1;
                        break;
                }
                int score_D = 0;//H
                switch (sl.Sl_HardlySleep)//夜间睡眠感
                {
                    case "A":
                        score_D = 3;
                        break;
                    case "B":
                        score_D = 2;
                        break;
                    case "C":
                        score_D = 1;
                        break;
                }
                // Four answers give a sum from 0 to 12, grouped in bands of four: 1-4 gives 1, 5-8
                // gives 2, 9-12 gives 3. For example A, B, C, C sums to 3+2+1+1 = 7, giving 2.
                int scoreSum = score_A + score_B + score_C + score_D;
                // The score stays 0 only when none of the four answers is A, B or C, because any
                // single match makes the sum at least 1.
                int score = 0;//4题总分
                if (scoreSum >= 1 && scoreSum <= 4)
                {
                    score = 1;
                }
                else if (scoreSum >= 5 && scoreSum <= 8)
                {
                    score = 2;
                }
                else if (scoreSum >= 9 && scoreSum <= 12)
                {
                    score = 3;
                }
                this.lblBefore.Text = score.ToString();

                // This group covers eight questions, so its sum runs to 24 and needs six bands
                // instead of three.
                int score_E = 0;//I
                switch (sl.Sl_UpToWashRoom)//起夜
                {
                    case "A":
                        score_E = 3;
                        break;
                    case "B":
                        score_E = 2;
                        break;
                    case "C":
                        score_E = 1;
                        break;
                }
                int score_F = 0;//I
                switch (sl.Sl_Turbed)//扰动感
                {
                    case "A":
                        score_F = 3;
                        break;
                    case "B":
                        score_F = 2;
                        break;
                    case "C":
                        score_F = 1;
                        break;
                }
                int score_G = 0;//I
                switch (sl.Sl_Choke)//憋气
                {
                    case "A":
                        score_G = 3;
                        break;
                    case "B":
                        score_G = 2;
                        break;
                    case "C":
                        score_G = 1;
                        break;
                }
                int score_H = 0;//I
                switch (sl.Sl_FeelCold)//怕冷
                {
                    case "A":
                        score_H = 3;
                        break;
                    case "B":
                        score_H = 2;
                        break;
                    case "C":
                        score_H = 1;
                        break;
                }
                int score_I = 0;//I
                switch (sl.Sl_FeelHot)//怕热
                {
                    case "A":
                        score_I = 3;
                        break;
                    case "B":
                        score_I = 2;
                        break;
                    case "C":
                        score_I = 1;
                        break;
                }
                int score_J = 0;//I
                switch (sl.Sl_FeelHurt)//疼痛感
                {
                    case "A":
                        score_J = 3;
                        break;
                    case "B":
                        score_J = 2;
                        break;
                    case "C":
                        score_J = 1;
                        break;
                }
                int score_K = 0;//I
                switch (sl.Sl_BadDream)//噩梦干扰
                {
                    case "A":
                        score_K = 3;
                        break;
                    case "B":
                        score_K = 2;
                        break;
                    case "C":
                        score_K = 1;
                        break;
                }
                int score_L = 0;//I
                switch (sl.Sl_Wake)//头天清醒
                {
                    case "A":
                        score_L = 3;
                        break;
                    case "B":
                        score_L = 2;
                        break;
                    case "C":
                        score_L = 1;
                        break;
                }
                // Eight answers give 0 to 24, again banded by fours, into 1 to 6, with 0 only when
                // no answer matched. All eight answered B sums to 16, giving 4.
                int score_ALL = score_E + score_F + score_G + score_H +
                                score_I + score_J + score_K + score_L;
                int score1 = 0;
                if (score_ALL >= 1 && score_ALL <= 4)
                {
                    score1 = 1;
                }
                else if (score_ALL >= 5 && score_ALL <= 8)
                {
                    score1 = 2;
                }
                else if (score_ALL >= 9 && score_ALL <= 12)
                {
                    score1 = 3;
                }
                else if (score_ALL >= 13 && score_ALL <= 16)
                {
                    score1 = 4;
                }
                else if (score_ALL >= 17 && score_ALL <= 20)
                {
                    score1 = 5;
                }
                else if (score_ALL >= 21 && score_ALL <= 24)
                {
                    score1 = 6;
                }
                this.lblIn.Text = score1.ToString();

                int score_11 = 0;//服药状态
                switch (sl.Sl_TakeMedicion)
                {
                    case "A":
                        score_11 = 3;
                        break;
                    case "B":
                        score_11 = 2;
                        break;
                    case "C":
                        score_11 = 1;
                        break;
                }
                // The medication answer is used directly as its component score, 0 to 3, with no
                // banding.
                this.lblMedi.Text = score_11.ToString();
                int score_12 = 0;//无清醒度
                switch (sl.Sl_KeepClear)
                {
                    case "A":
                        score_12 = 3;
                        break;
                    case "B":
                        score_12 = 2;
                        break;
                    case "C":
                        score_12 = 1;
                        break;
                }
                int score_13 = 0;//精力
                switch (sl.Sl_Difficult)
                {
                    case "A":
                        score_13 = 3;
                        break;
                    case "B":
                        score_13 = 2;
                        break;
                    case "C":
                        score_13 = 1;
                        break;
                }
                // Two answers give 0 to 6, banded by twos into 1 to 3; for example A and C sum to
                // 3+1 = 4, giving 2.
                int score_1213 = score_12 + score_13;
                int score2 = 0;
                if (score_1213 >= 1 && score_1213 <= 2)
                {
                    score2 = 1;
                }
                else if (score_1213 >= 3 && score_1213 <= 4)
                {
                    score2 = 2;
                }
                else if (score_1213 >= 5 && score_1213 <= 6)
                {
                    score2 = 3;
                }
                this.lblDaily.Text = score2.ToString();

                int score_14 = 0;//整体描述
                switch (sl.Sl_Describe)
                {
                    case "A":
                        score_14 = 3;
                        break;
                    case "B":
                        score_14 = 2;
                        break;
                    case "C":
                        score_14 = 1;
                        break;
                }
                // The overall-description answer is also used directly as its component, 0 to 3.
                this.lblTotal.Text = score_14.ToString();
                //计算主观睡眠扣分
                double subjectiveScore = ((score + score1 + score_11 + score2 + score_14) / 18.0)
                                         * 100.0;
                // The five components can reach at most 3+6+3+3+3 = 18, so dividing by 18.0
                // (floating point, not integer division) and multiplying by 100 gives a percentage
                // from 0 to 100. With components 2, 4, 3, 2, 2 the sum 13 gives 72.22.
                // Convert.ToInt32 rounds to the nearest integer, taking the even one on a half, so
                // the label shows 72.
                this.lblSubjectiveScore.Text = Convert.ToInt32(subjectiveScore).ToString();
                // The parts have no separators, and the percentage is taken from the label text,
                // so this line must come after that label is set. Id 5 with the scores above gives
                // d5H:2I:4J:3K:2L:2S:72.
                strAllScores = "d" + sl_id + "H:" + score + "I:" + score1 + "J:" + score_11 + "K:" + score2 +
                               "L:" + score_14 + "S:" + lblSubjectiveScore.Text;
            }
        }
    }
}
