namespace RMSSSWeb.SleepUserManager
{
    public partial class AddOrUpdateSleepUser
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblViewUser;
        protected global::System.Web.UI.WebControls.Label lbBaseInfo;
        protected global::System.Web.UI.WebControls.Button btnTopBack;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtAge;
        protected global::System.Web.UI.WebControls.RadioButtonList rblSex;
        protected global::System.Web.UI.WebControls.TextBox txtHeight;
        protected global::System.Web.UI.WebControls.TextBox txtWeight;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selMarriageFlag;
        protected global::System.Web.UI.WebControls.TextBox txtLastWork;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selEducationLevelName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selUType;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.Label lblCreateTime;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl fsHealthInfo;
        protected global::System.Web.UI.WebControls.Label lbHealthInfoTag;
        protected global::System.Web.UI.WebControls.RadioButtonList rblF_EatTime;
        protected global::System.Web.UI.WebControls.RadioButtonList rblF_EatPoint;
        protected global::System.Web.UI.WebControls.RadioButtonList rblF_EatLevel;
        protected global::System.Web.UI.WebControls.RadioButtonList rblF_EatNightFood;
        protected global::System.Web.UI.WebControls.RadioButtonList rblF_EatCoffee;
        protected global::System.Web.UI.WebControls.RadioButtonList rblF_EatGoodSleep;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Fieldset1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selD_DrinkDo;
        protected global::System.Web.UI.WebControls.TextBox txtD_DrinkTime;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selD_DrinkNow;
        protected global::System.Web.UI.WebControls.TextBox txtNoDrinkTime;
        protected global::System.Web.UI.WebControls.RadioButtonList rblD_DrinkMark;
        protected global::System.Web.UI.WebControls.TextBox txtD_DrinkMarkOther;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Fieldset3;
        protected global::System.Web.UI.WebControls.Label Label15;
        protected global::System.Web.UI.HtmlControls.HtmlTable tt2;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selS_SmokeDo;
        protected global::System.Web.UI.WebControls.TextBox txtS_SmokeTime;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selS_SmokeNow;
        protected global::System.Web.UI.WebControls.TextBox txtNoSmokeTime;
        protected global::System.Web.UI.WebControls.RadioButtonList rblS_SmokeDayAvg;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selS_SmokeDoDeep;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selS_SmokeBrand;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Fieldset2;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.HtmlControls.HtmlSelect selP_SportDo;
        protected global::System.Web.UI.WebControls.CheckBoxList cblP_SportItem;
        protected global::System.Web.UI.WebControls.TextBox txtP_WorkoutWeek;
        protected global::System.Web.UI.WebControls.TextBox txtP_WorkoutWeekTwo;
        protected global::System.Web.UI.WebControls.RadioButtonList rblP_SportDegree;
        protected global::System.Web.UI.WebControls.TextBox txtP_HomeWorkUseTime;
        protected global::System.Web.UI.WebControls.TextBox txtP_HomeWorkUseTimeTwo;
        protected global::System.Web.UI.WebControls.TextBox txtP_SportAndWorkStepTime;
        protected global::System.Web.UI.WebControls.TextBox txtP_SportAndWorkStepTimeTwo;
        protected global::System.Web.UI.WebControls.Button btnConfirm;
        protected global::System.Web.UI.WebControls.Button btnReturn;
    }
}
