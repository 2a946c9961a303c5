/*
 * Shows one patient's full profile, chosen by a uid query value. A missing uid sends the request
 * to the list page. Free-text fields are HTML-encoded before display. Sections for drinking,
 * smoking and exercise are shown or hidden depending on whether the stored answer is "A".
 * Composite answers are stored as comma-separated pairs and split into two labels. When the page
 * was reached from the list page, both back buttons post back to it with the list's filter and
 * paging state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service;
using Lorbevel.RMSSS.Service.Interface;
using RMSSSWeb.App_Code;
using RMSSSWeb.SleepUserManager.CommandLib;

namespace RMSSSWeb.SleepUserManager
{
    public class SleepUserDetail : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Label lbViewUser;
        protected Label lbBaseInfo;
        protected Button btnTopBack;
        protected Label lblName;
        protected Label lblAge;
        protected Label lblSex;
        protected Label lblHeight;
        protected Label lblWeight;
        protected Label lblMarriageFlag;
        protected Label lblLastWork;
        protected Label lblEducationLevelName;
        protected Label lblUType;
        protected Label lblPhone;
        protected Label lblCreateTime;
        protected HtmlGenericControl fsHealthInfo;
        protected Label lbHealthInfoTag;
        protected Label lblF_EatTime;
        protected Label lblF_EatPoint;
        protected Label lblF_EatLevel;
        protected Label lblF_EatNightFood;
        protected Label lblF_EatCoffee;
        protected Label lblF_EatGoodSleep;
        protected HtmlGenericControl Fieldset1;
        protected Label Label1;
        protected HtmlGenericControl NoDrink;
        protected HtmlTable TbDrink;
        protected Label lblD_DrinkDo;
        protected Label lblD_DrinkTime;
        protected Label lblD_DrinkNow;
        protected Label lblNoDrinkTime;
        protected Label lblD_DrinkMark;
        protected HtmlGenericControl Fieldset3;
        protected Label Label15;
        protected HtmlGenericControl NoSmoke;
        protected HtmlTable TbSmoke;
        protected Label lblS_SmokeDo;
        protected Label lblS_SmokeTime;
        protected Label lblS_SmokeNow;
        protected Label lblNoSmokeTime;
        protected Label lblS_SmokeDayAvg;
        protected Label lblS_SmokeDoDeep;
        protected Label lblS_SmokeBrand;
        protected HtmlGenericControl Fieldset2;
        protected Label Label8;
        protected Label lblP_SportDo;
        protected HtmlTableRow sp1;
        protected Label lblP_SportItem;
        protected HtmlTableRow sp2;
        protected Label lblP_WorkoutWeek1;
        protected Label lblP_WorkoutWeek2;
        protected Label lblP_SportDegree;
        protected Label lblP_HomeWorkUseTime1;
        protected Label lblP_HomeWorkUseTime2;
        protected Label lblP_SportAndWorkStepTime1;
        protected Label lblP_SportAndWorkStepTime2;
        protected Button btnBottomBack;

        IUsers userMgr = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                //从Get参数中取得病人信息
                string uid = Request.QueryString[Url_ParamName_Defind.UID];
                if (!string.IsNullOrEmpty(uid))
                {
                    int iuid = 0;
                    if (int.TryParse(uid, out iuid))
                    {
                        // userMgr is created only when uid parses, and InitialUserData checks it,
                        // so a non-numeric uid shows an empty profile.
                        userMgr = new Users_BLL();
                        InitialUserData(iuid);
                    }

                    // The back buttons are wired even if uid did not parse, as long as the
                    // previous page is the list page.
                    if (this.Page.PreviousPage != null)
                    {
                        SleepUserManager prevPage = PreviousPage as SleepUserManager;

                        if (prevPage != null)
                        {
                            InitialBackData(prevPage);
                        }
                    }
                }
                else { Server.Transfer("SleepUserManager.aspx", false); }
            }
        }

        private void InitialBackData(SleepUserManager sum)
        {
            // Clearing the client script lets the buttons post to PostBackUrl instead of running
            // their markup-defined script.
            btnTopBack.OnClientClick = string.Empty;
            btnBottomBack.OnClientClick = string.Empty;
            string queString = "SleepUserManager.aspx?{0}={1}";
            string queKey = Url_ParamName_Defind.URL_BACK_DATA;
            // Six comma-separated fields: name, uid, ts, te, pageIndex and pageSize. Only the name
            // is URL-encoded, so a comma inside it becomes %2c and cannot add a field. For
            // example, the name "Li" with uid 3, page 1 and size 20 gives "Li,3,<ts>,<te>,1,20"
            // after the key.
            string queDataFormat = "{0},{1},{2},{3},{4},{5}";
            string queData = string.Format(queDataFormat, Server.UrlEncode(sum.name),
                sum.uid, sum.ts, sum.te, sum.pageIndex, sum.pageSize);
            string urlStr = string.Format(queString, queKey, queData);
            btnTopBack.PostBackUrl = urlStr;
            btnBottomBack.PostBackUrl = urlStr;
        }
        /// <summary>
        /// 初始化病人基本数据
        /// </summary>
        private void InitialUserData(int uid)
        {

            if (userMgr != null)
            {
                var model = userMgr.GetUserByUid(uid);
                if (model != null)
                {
                    lblName.Text = HttpUtility.HtmlEncode(model.Name);
                    lblAge.Text = model.Age.ToString();
                    lblSex.Text = HttpUtility.HtmlEncode(model.Sex);
                    lblHeight.Text = model.Height.ToString();
                    lblWeight.Text = model.Weight.ToString();
                    lblMarriageFlag.Text = HttpUtility.HtmlEncode(model.MarriageFlag);
                    lblLastWork.Text = HttpUtility.HtmlEncode(model.LastWork);
                    lblPhone.Text = HttpUtility.HtmlEncode(model.Phone);
                    lblEducationLevelName.Text = HttpUtility.HtmlEncode(model.EducationLevelName);
                    lblUType.Text = CommonTool.ConverUTypeToName(model.UType);
                    // The date uses Chinese year, month and day markers and a 24-hour clock.
                    lblCreateTime.Text = model.CreateTime.ToString("yyyy年MM月dd日 HH:mm:ss");
                    lblF_EatTime.Text = HttpUtility.HtmlEncode(model.F_EatTime);
                    lblF_EatPoint.Text = HttpUtility.HtmlEncode(model.F_EatPoint);
                    lblF_EatLevel.Text = HttpUtility.HtmlEncode(model.F_EatLevel);
                    lblF_EatNightFood.Text = HttpUtility.HtmlEncode(model.F_EatNightFood);
                    lblF_EatCoffee.Text = HttpUtility.HtmlEncode(model.F_EatCoffee);
                    lblF_EatGoodSleep.Text = HttpUtility.HtmlEncode(model.F_EatGoodSleep);

                    var D_DrinkDo = model.D_DrinkDo;
                    // Only the exact value "A" shows the drinking table; null, empty or any other
                    // answer shows the never-drank note instead.
                    if (!string.IsNullOrEmpty(D_DrinkDo) && D_DrinkDo.Equals("A"))
                    {
                        TbDrink.Visible = true;
                        // At this point D_DrinkDo is the literal "A", so it is assigned without
                        // encoding.
                        lblD_DrinkDo.Text = D_DrinkDo;
                        lblD_DrinkTime.Text = HttpUtility.HtmlEncode(model.D_DrinkTime);
                        // D_DrinkNow holds a status, optionally followed by a number of years,
                        // such as "B,3".
                        var D_DrinkNow = model.D_DrinkNow.Split(',');
                        lblD_DrinkNow.Text = HttpUtility.HtmlEncode(D_DrinkNow[0]);
                        // The quit sentence appears only for status "B" with a years part; "B"
                        // alone shows only the status.
                        if (D_DrinkNow[0].Equals("B"))
                        {
                            if (D_DrinkNow.Length >= 2)
                            {
                                lblNoDrinkTime.Visible = true;
                                lblNoDrinkTime.Text = string.Format("{0}戒酒{1}(年)了.", HttpUtility.HtmlEncode(model.Name), HttpUtility.HtmlEncode(D_DrinkNow[1]));
                            }
                        }
                        lblD_DrinkMark.Text = HttpUtility.HtmlEncode(model.D_DrinkMark);

                    }
                    else //Nodrink
                    {
                        NoDrink.Visible = true;
                        // The note is set as inner HTML, which is why the name is encoded first.
                        NoDrink.InnerHtml = string.Format("{0}!不曾饮酒", HttpUtility.HtmlEncode(model.Name));
                        TbDrink.Visible = false;

                    }

                    var S_SmokeDo = model.S_SmokeDo;
                    // Smoking follows the same rules as drinking: "A" shows the table, and "B" in
                    // the first part of S_SmokeNow with a second part adds the quit sentence.
                    if (!string.IsNullOrEmpty(S_SmokeDo) && S_SmokeDo.Equals("A"))
                    {
                        TbSmoke.Visible = true;
                        lblS_SmokeDo.Text = S_SmokeDo;
                        lblS_SmokeTime.Text = HttpUtility.HtmlEncode(model.S_SmokeTime);
                        var S_SmokeNow = model.S_SmokeNow.Split(',');
                        lblS_SmokeNow.Text = HttpUtility.HtmlEncode(S_SmokeNow[0]);
                        if (S_SmokeNow[0].Equals("B"))
                        {
                            if (S_SmokeNow.Length >= 2)
                            {
                                lblNoSmokeTime.Visible = true;
                                lblNoSmokeTime.Text = string.Format("{0}戒烟{1}(年)了.", HttpUtility.HtmlEncode(model.Name), HttpUtility.HtmlEncode(S_SmokeNow[1]));
                            }
                        }
                        lblS_SmokeDayAvg.Text = HttpUtility.HtmlEncode(model.S_SmokeDayAvg);
                        lblS_SmokeDoDeep.Text = HttpUtility.HtmlEncode(model.S_SmokeDoDeep);
                        lblS_SmokeBrand.Text = HttpUtility.HtmlEncode(model.S_SmokeBrand);
                    }
                    else//nosmoke
                    {
                        NoSmoke.Visible = true;
                        NoSmoke.InnerHtml = string.Format("{0}!不曾吸烟", HttpUtility.HtmlEncode(model.Name));
                        TbSmoke.Visible = false;
                    }
                    String sport = model.P_SportDo;
                    // The raw sport answer is always shown; only the detail rows depend on it.
                    lblP_SportDo.Text = HttpUtility.HtmlEncode(sport);
                    if (!string.IsNullOrEmpty(sport) && sport.Equals("A"))
                    {
                        lblP_SportItem.Text = HttpUtility.HtmlEncode(model.P_SportItem);
                        string[] work = model.P_WorkoutWeek.Split(',');
                        // Fewer than two parts leaves both workout labels blank; parts after the
                        // second are ignored.
                        if (work.Length >= 2)
                        {
                            lblP_WorkoutWeek1.Text = HttpUtility.HtmlEncode(work[0]);
                            lblP_WorkoutWeek2.Text = HttpUtility.HtmlEncode(work[1]);
                        }
                    }
                    else
                    {
                        // Any answer other than "A" hides both sport detail rows.
                        sp1.Visible = false;
                        sp2.Visible = false;
                    }
                    lblP_SportDegree.Text = model.P_SportDegree;
                    // The empty check comes first so Split never runs on a missing value; a pair
                    // is shown only when it has at least two parts.
                    if (!string.IsNullOrEmpty(model.P_HomeWorkUseTime))
                    {
                        string[] use = model.P_HomeWorkUseTime.Split(',');
                        if (use.Length >= 2)
                        {
                            lblP_HomeWorkUseTime1.Text = HttpUtility.HtmlEncode(use[0]);
                            lblP_HomeWorkUseTime2.Text = HttpUtility.HtmlEncode(use[1]);
                        }
                    }

                    if (!string.IsNullOrEmpty(model.P_SportAndWorkStepTime))
                    {
                        string[] step = model.P_SportAndWorkStepTime.Split(',');
                        if (step.Length >= 2)
                        {
                            lblP_SportAndWorkStepTime1.Text = HttpUtility.HtmlEncode(step[0]);
                            lblP_SportAndWorkStepTime2.Text = HttpUtility.HtmlEncode(step[1]);
                        }
                    }

                }
            }
        }
    }
}
