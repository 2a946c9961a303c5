/*
 * Shows one sleep questionnaire record chosen by the OsqeId query value. Each letter answer is
 * turned into points: A is 3, B is 2, C is 1 and anything else is 0. The wake and apnea points are
 * added up and banded into a disorder score. The total score shown is the stored value, not a sum
 * of these points.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service.Interface;
using Lorbevel.RMSSS.Service;
using RMSSSWeb.App_Code;


namespace RMSSSWeb.SleepLogManager
{
    public class SleepObjectiveDetail : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label lbViewUser;
        protected Label lbBaseInfo;
        protected Label lblName;
        protected Label lblAge;
        protected Label lblSex;
        protected Label lblUType;
        protected HtmlGenericControl fsHealthInfo;
        protected Label lbHealthInfoTag;
        protected Label lbl_SleepTime;
        protected Label lbl_RouseNum;
        protected Label lbl_ApneaNum;
        protected Label lbl_TotalTime;
        protected Label lbl_SleepEfficiency;
        protected Label lbl_ShallowPt;
        protected Label lbl_DeepSleepPt;
        protected Label lbl_REMPt;
        protected HtmlGenericControl fsScore;
        protected Label Label1;
        protected HtmlTable Table1;
        protected Label lblSleepTime;
        protected Label lblTimeNum;
        protected Label lblEfficiency;
        protected Label lblShallowSleep;
        protected Label lblSleeping;
        protected Label lblREM;
        protected Label lblDisorders;
        protected Label lblScore;
        protected Button btnClear;

        IOsqe _osqe = new Osqe_BLL();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A missing or non-numeric id leaves every label blank without an error.
                string id = Request.QueryString["OsqeId"];
                if (string.IsNullOrEmpty(id))
                {
                    return;
                }
                else
                {
                    int nid = 0;
                    if (int.TryParse(id, out nid))
                        GetOsqeById(nid);
                }
            }
        }

        public void GetOsqeById(int id)
        {
            Osqe m = _osqe.GetOsqeById(id);
            if (m != null)
            {
                lblAge.Text = m.Age.ToString();
                lblName.Text = HttpUtility.HtmlEncode(m.Name.ToString());
                lblSex.Text = HttpUtility.HtmlEncode(m.Sex.ToString());
                lblUType.Text = CommonTool.ConverUTypeToName(m.Utype);
                lbl_SleepTime.Text = m.LatentTime;
                lbl_RouseNum.Text = m.WakeNum;
                lbl_ApneaNum.Text = m.SuspendedNum;
                lbl_TotalTime.Text = m.TotalTime;
                lbl_SleepEfficiency.Text = m.SleepEfficiency;
                lbl_ShallowPt.Text = m.ShallowSleep;
                lbl_DeepSleepPt.Text = m.DeepSleep;
                lbl_REMPt.Text = m.REMSleep;
                CalculationScore(lbl_SleepTime.Text, lblSleepTime);
                CalculationScore(lbl_TotalTime.Text, lblTimeNum);
                CalculationScore(lbl_SleepEfficiency.Text, lblEfficiency);
                CalculationScore(lbl_ShallowPt.Text, lblShallowSleep);
                CalculationScore(lbl_DeepSleepPt.Text, lblSleeping);
                CalculationScore(lbl_REMPt.Text, lblREM);
                // These labels are never added to the page; they only hold the points for the wake
                // and apnea answers so the two can be added.
                Label lblLoseTossesNum = new Label();
                Label lblWakeApneaNum = new Label();
                CalculationScore(lbl_RouseNum.Text, lblLoseTossesNum);
                CalculationScore(lbl_ApneaNum.Text, lblWakeApneaNum);
                // The sum ranges from 0 to 6. For example, WakeNum "A" (3) plus SuspendedNum "C"
                // (1) gives 4, which lands in the 3–4 band and sets the disorder score to "2".
                int LTossesNum = int.Parse(lblLoseTossesNum.Text) + int.Parse(lblWakeApneaNum.Text);
                if (LTossesNum >= 5 && LTossesNum <= 6)
                {
                    lblDisorders.Text = "3";
                }
                else if (LTossesNum >= 3 && LTossesNum <= 4)
                {
                    lblDisorders.Text = "2";
                }
                else if (LTossesNum >= 1 && LTossesNum <= 2)
                {
                    lblDisorders.Text = "1";
                }
                else
                {
                    lblDisorders.Text = "0";
                }
                // The displayed total is the stored Score; it is not recomputed from the points
                // above.
                lblScore.Text = m.Score.ToString();
            }
        }


        /// <summary>
        /// 根据病人选择项给文本框赋值
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="lb"></param>
        public void CalculationScore(string temp, Label lb)
        {
            // The match is exact and case-sensitive, so "a", null or an empty string all give "0".
            if (temp == "A")
            {
                lb.Text = "3";
            }
            else if (temp == "B")
            {
                lb.Text = "2";
            }
            else if (temp == "C")
            {
                lb.Text = "1";
            }
            else
            {
                lb.Text = "0";
            }
        }
    }
}
