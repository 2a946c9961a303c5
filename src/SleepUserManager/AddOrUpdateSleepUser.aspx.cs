/*
 * Form page that adds a main user, adds a dependent user under an existing user, or edits a user,
 * depending on the CMD query value (ADD, CM or UPDAT) and UID. On the first request Page_Load
 * picks the mode, sets titles, fills the controls from IUsers when editing, and keeps the mode and
 * the identity fields the form does not show (Uid, MemberNum, ParentId, PatientId, HavingSnore,
 * CreateTime) in ViewState. On confirm, LoadUserData rebuilds a Users object from the controls
 * plus those ViewState values, and the stored mode decides which service call saves it. Multi-part
 * answers are stored as comma-joined strings: InitialUserData splits them and LoadUserData joins
 * them again. When the page is reached by a cross-page post from SleepUserManager, both back
 * buttons are pointed at a URL that restores that list's search state.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Lorbevel.RMSSS.Service;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service.Interface;
using RMSSSWeb.SleepUserManager.CommandLib;

namespace RMSSSWeb.SleepUserManager
{
    public partial class AddOrUpdateSleepUser : System.Web.UI.Page
    {
        private IUsers userMgr = new Users_BLL();

        protected void Page_Load(object sender, EventArgs e)
        {
            // All setup runs only on the first request. Values that confirm needs later must be
            // put into ViewState here, because page fields do not survive to the postback.
            if (!Page.IsPostBack)
            {
                string cmd = Request.QueryString[Url_ParamName_Defind.CMD];
                string id = Request.QueryString[Url_ParamName_Defind.UID];
                // Without a command the confirm button is hidden and Cmd is never stored, so the
                // page has no save path.
                if (string.IsNullOrEmpty(cmd))
                { 
                   SetTilteInfo("无效操作!!!"); 
                   SetControlVisble(false);
                   return;
                }
                int uid=0;
                // A missing or non-numeric id leaves uid at 0.
                int.TryParse(id, out uid);
               
                // Edit mode needs a non-empty id. An UPDAT command without an id matches neither
                // ADD nor CM, so it ends in the invalid-operation branch.
                if (cmd.Equals(Cmd_Defind.UPDAT)&&!string.IsNullOrEmpty(id))
                {
                    SetTilteInfo("修改用户信息");
                    if(uid>=0)
                    {
                        if (userMgr != null)
                        {
                            // The user type select is locked while editing, so an edit keeps the
                            // stored type.
                            selUType.Disabled=true;
                            InitialUserData(uid);
                            // Uid is stored even when InitialUserData finds no user; in that case
                            // the confirm button is hidden, so no save can run.
                            Uid=uid;
                        }
                    }
                }
                else if (cmd.Equals(Cmd_Defind.ADD))
                {
                    SetTilteInfo("新增主用户信息");
                    SetUTypeProperty("1");
                }
                else if (cmd.Equals(Cmd_Defind.CM))
                {
                    if (uid >= 0)
                    {
                         // For CM the id names the parent user. InitialHomeData records that
                         // user's Uid, which LoadUserData later uses as the new record's
                         // Parent_Id.
                         Users userTemp = userMgr.SelectUsersBaseInfoById(uid);
                         if (userTemp == null)
                         {
                             SetTilteInfo("警告!没有这个主用户信息!");
                             SetControlVisble(false);
                             return;
                         }
                         InitialHomeData(userTemp);
                    }
                }
                else
                {
                    SetTilteInfo("无效操作!!!"); 
                    SetControlVisble(false);
                    return;
                }
                // Cmd is stored only on the valid paths, because every invalid path returns first.
                Cmd=cmd;
                // PreviousPage is set when this request arrives by a cross-page post.
                if (Page.PreviousPage!=null)
                {
                     SleepUserManager sum= PreviousPage as SleepUserManager;
                     if(sum!=null)
                     {
                           InitialBackData(sum);
                     }
                }
            }



        }

        /// <summary>
        /// 初始化返回数据
        /// </summary>
        /// <param name="sum"></param>
        private void InitialBackData(SleepUserManager sum)
        {
             // Clearing OnClientClick removes any client script set in markup, so the buttons post
             // to the PostBackUrl set below.
             btnReturn.OnClientClick=string.Empty;
             btnTopBack.OnClientClick = string.Empty;
             string urlBack = "SleepUserManager.aspx?{0}={1}";
             string urlBackKey = Url_ParamName_Defind.URL_BACK_DATA;//返回参数
            
             string urlBackParam="{0},{1},{2},{3},{4},{5}";
             // Values are joined by commas in a fixed order: name, uid, ts, te, pageIndex,
             // pageSize. Only the name is URL-encoded; for example name "abc", uid 5, page 2 and
             // size 10 give "SleepUserManager.aspx?KEY=abc,5,ts,te,2,10", with KEY the
             // URL_BACK_DATA name.
             string u = string.Format(urlBack, urlBackKey, string.Format(urlBackParam, Server.UrlEncode(sum.name), sum.uid,sum.ts,sum.te,sum.pageIndex,sum.pageSize));
             btnReturn.PostBackUrl = u;
             btnTopBack.PostBackUrl = u;
            
        }
        
        
        /// <summary>
        /// 初始化家庭成员数据
        /// </summary>
        /// <param name="user"></param>
        private void InitialHomeData(Users user)
        {
            SetTilteInfo("新增附属用户信息");
            SetUTypeProperty("2");
            // In CM mode Uid holds the parent user's id, not the new record's. MemberNum and
            // ParentId are copied from the parent as well.
            Uid = user.Uid;
            MemberNum = user.MemberNum;
            ParentId = user.Parent_Id;
        }

        private void SetUTypeProperty(string index)
        {
            // The disabled select fixes the type that LoadUserData reads: "1" for a main user, "2"
            // for a dependent.
            selUType.Value = index;
            selUType.Disabled = true;
        }

        /// <summary>
        /// 设置页面的显示名称
        /// </summary>
        /// <param name="msg"></param>
        private void SetTilteInfo(string msg)
        {
            // One message sets the browser title and the heading, and it becomes the confirm
            // button text after the "确认" prefix.
            Title = msg;
            lblViewUser.Text = msg;
            btnConfirm.Text =string.Format("确认{0}",msg);
        }

        

        /// <summary>
        /// 设置操控按钮隐藏
        /// </summary>
        /// <param name="vis"></param>
        private void SetControlVisble(bool vis)
        {
            // Only the confirm button is hidden; the return buttons stay usable.
            btnConfirm.Visible = vis;
        }

        /// <summary>
        /// Like the properties below, this reads a value saved by an earlier request from
        /// ViewState. If the key was never set, ToString on the missing entry throws, so each
        /// getter may only be read in a mode that set it.
        /// </summary>
        private int Uid
        {
            get
            {
                return int.Parse(ViewState["Uid"].ToString());
            }
            set
            {
                ViewState["Uid"] = value;
            }
        }

        private int MemberNum
        {
            get
            {
                return int.Parse(ViewState["MemberNum"].ToString());
            }
            set
            {
                ViewState["MemberNum"] = value;
            }
        }

        private int ParentId
        {
            get
            {
                return int.Parse(ViewState["ParentId"].ToString());
            }
            set
            {
                ViewState["ParentId"] = value;
            }
        }

        private string Cmd
        {
            get
            {
                return ViewState["Cmd"].ToString();
            }
            set
            {
                ViewState["Cmd"] = value;
            }
        }

        /// <summary>
        /// HavingSnore and the create time are loaded only in edit mode, so an edit writes them
        /// back unchanged.
        /// </summary>
        private int HavingSnore
        {
            get
            {
                return int.Parse(ViewState["HavingSnore"].ToString());
            }
            set
            {
                ViewState["HavingSnore"] = value;
            }
        }
        
        /// <summary>
        /// The create time round-trips as a string from DateTime.ToString() and is read back with
        /// DateTime.Parse, so both steps must use the same culture.
        /// </summary>
        private string TempCreateTime
        {
            get
            {
                return ViewState["CreateTime"].ToString() ;
            }
            set
            {
                ViewState["CreateTime"] = value;
            }
        }

        private int PatientId
        {
            get
            {
                return int.Parse(ViewState["PatientId"].ToString());
            }
            set
            {
                ViewState["PatientId"] = value;
            }
        }
       
        /// <summary>
        /// 初始化用户信息
        /// </summary>
        /// <param name="uid"></param>
        private void InitialUserData(int uid)
        {
            if (userMgr != null)
            {
                Users user = userMgr.GetUserByUid(uid);
                if (user != null)
                {
                    lblCreateTime.Visible = true;
                    HavingSnore = user.HavingSnore;
                    TempCreateTime = user.CreateTime.ToString();
                    MemberNum=user.MemberNum;
                    ParentId=user.Parent_Id;
                    PatientId = user.PatientId;

                    txtName.Text = user.Name;
                    txtAge.Text = user.Age.ToString();
                    rblSex.SelectedValue = user.Sex;
                    txtHeight.Text = user.Height.ToString();
                    txtWeight.Text = user.Weight.ToString();
                    selMarriageFlag.Value = user.MarriageFlag;
                    txtLastWork.Text = user.LastWork;
                    selEducationLevelName.Value = user.EducationLevelName;
                    selUType.Value = user.UType.ToString();
                    txtPhone.Text = user.Phone;


                    // This is the display form of the create time; the ViewState copy keeps the
                    // default format for parsing.
                    lblCreateTime.Text = user.CreateTime.ToString("yyyy年MM月dd日 HH:mm:ss");

                    //健康信息
                    rblF_EatTime.SelectedValue = user.F_EatTime;
                    rblF_EatPoint.SelectedValue = user.F_EatPoint;
                    rblF_EatLevel.SelectedValue = user.F_EatLevel;
                    rblF_EatNightFood.SelectedValue = user.F_EatNightFood;
                    rblF_EatCoffee.SelectedValue = user.F_EatCoffee;
                    rblF_EatGoodSleep.SelectedValue = user.F_EatGoodSleep;

                    //饮酒状况
                    string drinkDo = user.D_DrinkDo;
                    selD_DrinkDo.Value = drinkDo;
                    // The drink details are filled only when the answer is "A"; otherwise those
                    // controls keep their markup defaults.
                    if (!string.IsNullOrEmpty(drinkDo) && drinkDo.Equals("A"))
                    {
                        txtD_DrinkTime.Text = user.D_DrinkTime;

                        string dn = user.D_DrinkNow;
                        // D_DrinkNow has the form "choice" or "B,time", for example "B,3". The
                        // part after the comma goes to the text box only for "B". It must not be
                        // null when D_DrinkDo is "A".
                        string[] dnStrs = dn.Split(',');
                        selD_DrinkNow.Value = dnStrs[0];
                        if (dnStrs[0].Equals("B")) { if (dnStrs.Length >= 2) { txtNoDrinkTime.Text = dnStrs[1]; } }

                        string dm = user.D_DrinkMark;
                        string[] dmStrs = dm.Split(',');
                        // A mark of "F" carries free text after the first comma. Only the second
                        // split part is shown, so "F,x,y" shows just "x"; any other mark is
                        // selected as a whole.
                        if (dmStrs[0].Equals("F"))
                        {
                            rblD_DrinkMark.SelectedValue = dmStrs[0];
                            if (dmStrs.Length >= 2) { txtD_DrinkMarkOther.Text = dmStrs[1]; }
                        }
                        else { rblD_DrinkMark.SelectedValue = dm; }
                    }

                    //吸烟情况
                    string smokeDo = user.S_SmokeDo;
                    selS_SmokeDo.Value = smokeDo;
                    if (!string.IsNullOrEmpty(smokeDo) && smokeDo.Equals("A"))
                    {
                        txtS_SmokeTime.Text = user.S_SmokeTime;

                        string sn = user.S_SmokeNow;
                        string[] snStrs = sn.Split(',');
                        selS_SmokeNow.Value = snStrs[0];
                        if (snStrs[0].Equals("B")) { if (snStrs.Length >= 2) { txtNoSmokeTime.Text = snStrs[1]; } }

                        // Setting Text on the radio list selects the item whose value matches.
                        rblS_SmokeDayAvg.Text = user.S_SmokeDayAvg;
                        selS_SmokeDoDeep.Value = user.S_SmokeDoDeep;
                        selS_SmokeBrand.Value = user.S_SmokeBrand;
                    }

                    //运动情况
                    string spDo = user.P_SportDo;
                    selP_SportDo.Value = spDo;
                    if (!string.IsNullOrEmpty(spDo) && spDo.Equals("A"))
                    {
                        // P_SportItem holds one or two values, for example "1,3". With two parts,
                        // each number minus one is used as an item index, so this works only while
                        // each item's value equals its 1-based position. With one part the item is
                        // selected by value.
                        string[] spItemTemp = user.P_SportItem.Split(',');
                        if (spItemTemp.Length==2) {   cblP_SportItem.Items[int.Parse(spItemTemp[0])-1].Selected=true ; cblP_SportItem.Items[int.Parse(spItemTemp[1])-1].Selected=true ; }
                        else
                        { cblP_SportItem.SelectedValue = spItemTemp[0]; }
                        
                        // The workout field is filled only when the stored value has at least two
                        // comma parts.
                        string[] spWeekTemp = user.P_WorkoutWeek.Split(',');
                        if (spWeekTemp.Length >= 2)
                        {
                            txtP_WorkoutWeek.Text = spWeekTemp[0];
                            txtP_WorkoutWeekTwo.Text = spWeekTemp[1];
                        }
                    }
                    // Sport degree, housework time and step time load whatever the sport answer
                    // is, as LoadUserData always saves them.
                    rblP_SportDegree.SelectedValue = user.P_SportDegree;
                    if (!string.IsNullOrEmpty(user.P_HomeWorkUseTime))
                    {
                        string[] spHomeWorkTimeTemp = user.P_HomeWorkUseTime.Split(',');
                        if (spHomeWorkTimeTemp.Length >= 2)
                        {
                            txtP_HomeWorkUseTime.Text = spHomeWorkTimeTemp[0];
                            txtP_HomeWorkUseTimeTwo.Text = spHomeWorkTimeTemp[1];
                        }
                    }
                    if (!string.IsNullOrEmpty(user.P_SportAndWorkStepTime))
                    {
                        string[] spSportAndWorkTimeTemp = user.P_SportAndWorkStepTime.Split(',');
                        if (spSportAndWorkTimeTemp.Length >= 2)
                        {
                            txtP_SportAndWorkStepTime.Text = spSportAndWorkTimeTemp[0];
                            txtP_SportAndWorkStepTimeTwo.Text = spSportAndWorkTimeTemp[1];
                        }
                    }
                }
                else
                {
                    // An unknown id leaves the form empty and hides the confirm button.
                    SetTilteInfo("对不起!没有这个用户的ID");
                    SetControlVisble(false);
                }
            }
        }

        #region 数据提交模块

        protected void btnConfirm_Click(object sender, EventArgs e)
        {
            if (userMgr != null)
            {
                bool iTag=false;
                // isAdd is true for ADD and CM, which start a new record, and false for UPDAT,
                // which rebuilds from stored ViewState values.
                Users user = LoadUserData(!Cmd.Equals(Cmd_Defind.UPDAT));
                if (user == null)
                {
                    // A null user means parsing failed; LoadUserData has already put the exception
                    // message in lblViewUser.
                    return;
                }
                if (Cmd.Equals(Cmd_Defind.ADD))
                {
                   // The second argument is the user kind: 1 for a main user, 2 for a dependent
                   // added through CM.
                   iTag=userMgr.AddPatientAndUsers(user,1);
                }
                else if (Cmd.Equals(Cmd_Defind.CM))
                {
                    iTag = userMgr.AddPatientAndUsers(user, 2);
                }
                else if (Cmd.Equals(Cmd_Defind.UPDAT)&&Uid >=1)
                {
                   iTag= userMgr.AddOrUpdateByUidUser(user);
                }
              
                if (iTag)
                {
                    ClientScript.RegisterStartupScript(GetType(), "success", "alert('操作成功！');window.location.href='SleepUserManager.aspx'", true);
                }
                else
                {
                    lblViewUser.Text = "由于服务器忙！操作失败！请稍后再试.....";
                }
            }
            else
            {
                ClientScript.RegisterStartupScript(GetType(), "errorInitial", "alert('对不起!服务器忙!')", true);
            }
        }

        /// <summary>
        /// 装载修改保存用户对象
        /// </summary>
        /// <returns></returns>
        private Users LoadUserData(bool isAdd)
        {
            Users user = new Users();
            try
            {
                // An empty or non-numeric type value throws here, and the catch below turns it
                // into a null result.
                user.UType = short.Parse(selUType.Value);

                if (isAdd)
               {
                   // New records start with HavingSnore 1 and the current server time.
                   user.HavingSnore = 1;
                   user.CreateTime = System.DateTime.Now;

                   if (user.UType == 2)
                   {
                       // Uid is read only for type 2, where the CM path stored the parent's id in
                       // it. ADD sets the type to "1", so this read never runs in that mode.
                       user.Parent_Id = Uid;
                       user.MemberNum =0;
                      
                   }


               }
               else
               {
                   // Edit carries the identity fields over from ViewState so that values the form
                   // does not show are kept.
                   user.Uid = Uid;
                   user.HavingSnore = HavingSnore;
                   user.MemberNum=MemberNum;
                   user.Parent_Id=ParentId;
                   user.CreateTime = System.DateTime.Parse(TempCreateTime);
                   user.PatientId = PatientId;

               }
                user.Name = txtName.Text;
                // Empty age, height and weight become 0; non-numeric text throws and ends in the
                // catch block.
                user.Age = int.Parse(string.IsNullOrEmpty(txtAge.Text) ? "0" : txtAge.Text);
                user.Sex = rblSex.SelectedValue;
                user.Height = int.Parse(string.IsNullOrEmpty(txtHeight.Text) ? "0" : txtHeight.Text);
                user.Weight = int.Parse(string.IsNullOrEmpty(txtWeight.Text) ? "0" : txtWeight.Text);
                user.MarriageFlag = selMarriageFlag.Value;
                user.LastWork = txtLastWork.Text;
                user.Phone = txtPhone.Text;
                user.EducationLevelName = selEducationLevelName.Value;

                //健康状况
                user.F_EatTime = rblF_EatTime.SelectedValue;
                user.F_EatPoint = rblF_EatPoint.SelectedValue;
                user.F_EatLevel = rblF_EatLevel.SelectedValue;
                user.F_EatNightFood = rblF_EatNightFood.SelectedValue;
                user.F_EatCoffee = rblF_EatCoffee.SelectedValue;
                user.F_EatGoodSleep = rblF_EatGoodSleep.SelectedValue;

                //饮酒
                string drinkDo = selD_DrinkDo.Value;
                user.D_DrinkDo = drinkDo;
                if (!string.IsNullOrEmpty(drinkDo) && drinkDo.Equals("A"))
                {
                    user.D_DrinkTime = txtD_DrinkTime.Text;
                    user.D_DrinkNow = selD_DrinkNow.Value;
                    if (user.D_DrinkNow.Equals("B")) 
                    {
                        // Choice "B" gets the no-drink time added, for example "B" and "3" give
                        // "B,3", which is the form InitialUserData splits.
                        user.D_DrinkNow = string.Format("{0},{1}", user.D_DrinkNow, txtNoDrinkTime.Text);
                    }
                    
                    user.D_DrinkMark = rblD_DrinkMark.SelectedValue;
                    // A mark of "F" gets its free text added after a comma in the same way.
                    if (user.D_DrinkMark.Equals("F")) { user.D_DrinkMark = string.Format("{0},{1}", user.D_DrinkMark, txtD_DrinkMarkOther.Text); }
                }
                else
                {
                    // For any answer other than "A" the details are cleared, so the saved record
                    // keeps no values from before.
                    user.D_DrinkTime = null;
                    user.D_DrinkNow = null;
                    user.D_DrinkMark = null;
                }


                //吸烟
                string smokeDo = selS_SmokeDo.Value;
                user.S_SmokeDo = smokeDo;
                if (!string.IsNullOrEmpty(smokeDo) && smokeDo.Equals("A"))
                {
                    user.S_SmokeTime = txtS_SmokeTime.Text;
                    user.S_SmokeNow = selS_SmokeNow.Value;
                    if (user.S_SmokeNow.Equals("B")) { user.S_SmokeNow = string.Format("{0},{1}", user.S_SmokeNow, txtNoSmokeTime.Text); }
                    user.S_SmokeDayAvg = rblS_SmokeDayAvg.Text;
                    user.S_SmokeDoDeep = selS_SmokeDoDeep.Value;
                    user.S_SmokeBrand = selS_SmokeBrand.Value;
                }
                else
                {
                    user.S_SmokeTime = null;
                    user.S_SmokeNow = null;
                    user.S_SmokeDayAvg = null;
                    user.S_SmokeDoDeep = null;
                    user.S_SmokeBrand = null;
                }

                //运动
                string spDo = selP_SportDo.Value;
                user.P_SportDo = spDo;
                if (!string.IsNullOrEmpty(spDo) && spDo.Equals("A"))
                {
                    user.P_SportItem = GetCheckBoxListSelectString();
                    // Two parts are always written, for example "3," when the second box is empty;
                    // the Length >= 2 check in InitialUserData still accepts that.
                    user.P_WorkoutWeek = string.Format("{0},{1}", txtP_WorkoutWeek.Text, txtP_WorkoutWeekTwo.Text);
                }
                else
                {
                    user.P_SportItem = null;
                    user.P_WorkoutWeek = null;
                }

                user.P_SportDegree = rblP_SportDegree.SelectedValue;
                // These two fields are saved whatever the sport answer is, and always with two
                // parts, even as "," when both boxes are empty.
                user.P_HomeWorkUseTime = string.Format("{0},{1}", txtP_HomeWorkUseTime.Text, txtP_HomeWorkUseTimeTwo.Text);
                user.P_SportAndWorkStepTime = string.Format("{0},{1}", txtP_SportAndWorkStepTime.Text, txtP_SportAndWorkStepTimeTwo.Text);


            }
            catch (Exception ex) { lblViewUser.Text = ex.Message; user = null; }
            return user;
        }

        /// <summary>
        /// 获取CheckBoxList选中的值
        /// </summary>
        /// <returns></returns>
        private string GetCheckBoxListSelectString()
        {
            // Takes the values of at most the first two checked items, in list order. With items
            // 1, 3 and 4 checked the result is "1,3"; with none checked it is an empty string.
            StringBuilder sbTemp = new StringBuilder();
            int sIndex = 0;
            foreach (ListItem item in cblP_SportItem.Items)
            {
                if (item.Selected) { sbTemp.Append(string.Format("{0},", item.Value)); sIndex++; }
                if (sIndex == 2) { break; }
            }
            return sbTemp.ToString().TrimEnd(',');
        }

        #endregion

    }
}
