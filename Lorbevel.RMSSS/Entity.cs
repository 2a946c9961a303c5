/*
 * Plain entities that DbHelper.List fills row by row, matching result columns to property names
 * without regard to case. Besides the fields of their own table, SleepLog, Osqe, Analysis and
 * SleepBreathBreak carry user columns that their service classes join in from users. Users_BLL
 * uses the Users property names as column names when it writes a user, so every Users property
 * other than Uid and PatientId has to exist as a column of users.
 */
using System;

namespace Lorbevel.RMSSS.Entity
{
    /// <summary>
    /// 用户（表 users）：主用户 Parent_Id 为 0，附属用户的 Parent_Id 为主用户的 Uid
    /// </summary>
    public class Users
    {
        /// <summary>
        /// Never written by Users_BLL; it is the key for updates and lookups and is read back from
        /// the table.
        /// </summary>
        public int Uid { get; set; }
        public string Name { get; set; }
        public int Age { get; set; }
        public string Sex { get; set; }
        public int Height { get; set; }
        public int Weight { get; set; }
        public string MarriageFlag { get; set; }
        public string LastWork { get; set; }
        public string EducationLevelName { get; set; }
        /// <summary>
        /// Users_BLL.AddOrUpdateByUidUser passes this value as the add type, where 2 counts the
        /// user as a family member of Parent_Id.
        /// </summary>
        public short UType { get; set; }
        public string Phone { get; set; }
        public DateTime CreateTime { get; set; }
        public int HavingSnore { get; set; }
        /// <summary>
        /// Count of family members under a main user. Users_BLL adds one when a member is added
        /// with type 2 and takes one away, never below 0, when a member is deleted.
        /// </summary>
        public int MemberNum { get; set; }
        public int Parent_Id { get; set; }
        /// <summary>
        /// Filled from the patient row that Users_BLL.AddPatientAndUsers creates; the update path
        /// never writes it.
        /// </summary>
        public int PatientId { get; set; }
        public string F_EatTime { get; set; }
        public string F_EatPoint { get; set; }
        public string F_EatLevel { get; set; }
        public string F_EatNightFood { get; set; }
        public string F_EatCoffee { get; set; }
        public string F_EatGoodSleep { get; set; }
        public string D_DrinkDo { get; set; }
        public string D_DrinkTime { get; set; }
        public string D_DrinkNow { get; set; }
        public string D_DrinkMark { get; set; }
        public string S_SmokeDo { get; set; }
        public string S_SmokeTime { get; set; }
        public string S_SmokeNow { get; set; }
        public string S_SmokeDayAvg { get; set; }
        public string S_SmokeDoDeep { get; set; }
        public string S_SmokeBrand { get; set; }
        public string P_SportDo { get; set; }
        public string P_SportItem { get; set; }
        public string P_WorkoutWeek { get; set; }
        public string P_SportDegree { get; set; }
        public string P_HomeWorkUseTime { get; set; }
        public string P_SportAndWorkStepTime { get; set; }
    }

    /// <summary>
    /// 睡眠日志（主观睡眠问卷，表 sleeplog），带出所属用户的基本信息
    /// </summary>
    public class SleepLog
    {
        public int Sl_id { get; set; }
        public int Uid { get; set; }
        public DateTime Sl_CreateTime { get; set; }
        public string Sl_DrinkTea { get; set; }
        public string Sl_DrinkWine { get; set; }
        public string Sl_HeavySport { get; set; }
        public string Sl_HardlySleep { get; set; }
        public string Sl_UpToWashRoom { get; set; }
        public string Sl_Turbed { get; set; }
        public string Sl_Choke { get; set; }
        public string Sl_FeelCold { get; set; }
        public string Sl_FeelHot { get; set; }
        public string Sl_FeelHurt { get; set; }
        public string Sl_BadDream { get; set; }
        public string Sl_Wake { get; set; }
        public string Sl_TakeMedicion { get; set; }
        public string Sl_KeepClear { get; set; }
        public string Sl_Difficult { get; set; }
        public string Sl_Describe { get; set; }
        /// <summary>
        /// Sl_H through Sl_L, together with Sl_SubjectiveScore, are the only sleeplog fields that
        /// SleepLog_BLL.UpdateSleepLogBysl_id writes.
        /// </summary>
        public int Sl_H { get; set; }
        public int Sl_I { get; set; }
        public int Sl_J { get; set; }
        public int Sl_K { get; set; }
        public int Sl_L { get; set; }
        public double Sl_SubjectiveScore { get; set; }
        /// <summary>
        /// From here down, the values come from the joined users row, not from sleeplog.
        /// </summary>
        public string Name { get; set; }
        public int Age { get; set; }
        public string Sex { get; set; }
        public int Height { get; set; }
        public int Weight { get; set; }
        public string MarriageFlag { get; set; }
        public string LastWork { get; set; }
        public string EducationLevelName { get; set; }
        public short UType { get; set; }
    }

    /// <summary>
    /// 客观睡眠评估（表 osqe）
    /// </summary>
    public class Osqe
    {
        public int Oi_id { get; set; }
        public int Uid { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// These measures are kept as text; only Score is numeric, and it is the field
        /// GetOsqeByScore ranges over.
        /// </summary>
        public string LatentTime { get; set; }
        public string WakeNum { get; set; }
        public string SuspendedNum { get; set; }
        public string TotalTime { get; set; }
        public string SleepEfficiency { get; set; }
        public string ShallowSleep { get; set; }
        public string DeepSleep { get; set; }
        public string REMSleep { get; set; }
        public int Score { get; set; }
        /// <summary>
        /// Joined from users; Utype matches the utype column because the column lookup ignores
        /// case.
        /// </summary>
        public string Name { get; set; }
        public int Age { get; set; }
        public string Sex { get; set; }
        public short Utype { get; set; }
    }

    /// <summary>
    /// 用户的睡眠分析记录（表 analysis）
    /// </summary>
    public class Analysis
    {
        public int Al_id { get; set; }
        public int Uid { get; set; }
        public DateTime CreateTime { get; set; }
        public string Result { get; set; }
        /// <summary>
        /// Taken from u.name in the Analysis_BLL select.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 睡眠呼吸暂停患者（表 sleepbreathbreak）
    /// </summary>
    public class SleepBreathBreak
    {
        /// <summary>
        /// 患者状态名称，下标为状态值（0 为未选择）
        /// </summary>
        private static readonly string[] StateNames = { "", "未治疗", "治疗中", "已治愈" };

        public int Sbb_id { get; set; }
        public int Uid { get; set; }
        public int State { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// Name, Sex, Age and Phone come from the joined users row.
        /// </summary>
        public string Name { get; set; }
        public string Sex { get; set; }
        public int Age { get; set; }
        public string Phone { get; set; }

        public string StateName
        {
            // Any value outside 1 to 3, including 0 and negatives, gives an empty name; State 2,
            // for example, gives 治疗中. Being read-only, this property is never filled by
            // DbHelper.List.
            get { return State > 0 && State < StateNames.Length ? StateNames[State] : ""; }
        }
    }
}
