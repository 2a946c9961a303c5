/*
 * Lists, reads, deletes and rescores subjective sleep questionnaires, each joined with the
 * answering user's profile fields. Listing filters through UserFilter on s.sl_createtime and pages
 * newest first; single reads and updates go straight to DbHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service.Interface;

namespace Lorbevel.RMSSS.Service
{
    /// <summary>
    /// 睡眠日志（主观睡眠问卷）管理
    /// </summary>
    public class SleepLog_BLL : ISleepLog
    {
        private const string Select = "SELECT s.*, u.name, u.age, u.sex, u.height, u.weight, u.marriageflag, u.lastwork, u.educationlevelname, u.utype";
        private const string From = "FROM sleeplog s JOIN users u ON u.uid = s.uid";

        /// <summary>
        /// 分页查询，pageIndex 从1开始
        /// </summary>
        public List<SleepLog> SelectSleepLog(int pageIndex, int pageSize, out int count, string name, int uid, string sex, DateTime[] createTime)
        {
            return new Criteria().UserFilter(name, uid, sex, createTime, "s.sl_createtime")
                .Page<SleepLog>(Select, From, "s.sl_createtime DESC, s.sl_id DESC", pageIndex - 1, pageSize, out count);
        }

        public bool BatchDeleteSleepLogBysl_id(List<int> ids)
        {
            // The int[] binds as one array parameter; an empty list deletes nothing and returns
            // false.
            return DbHelper.Execute("DELETE FROM sleeplog WHERE sl_id = ANY(@p0)", ids.ToArray()) > 0;
        }

        public bool RemoveSleepLogBysl_id(int sl_id)
        {
            return DbHelper.Execute("DELETE FROM sleeplog WHERE sl_id = @p0", sl_id) > 0;
        }

        public SleepLog SelectSleepLogBysl_id(int sl_id)
        {
            // Null when no log has that id.
            return DbHelper.List<SleepLog>(Select + " " + From + " WHERE s.sl_id = @p0", sl_id).FirstOrDefault();
        }

        /// <summary>
        /// 保存五项分数及主观睡眠得分
        /// </summary>
        public bool UpdateSleepLogBysl_id(SleepLog sl)
        {
            // Placeholder numbers follow argument positions, not their order in the text: sl_id is
            // the first argument, so it is @p0 in the WHERE. Every other column of the log is left
            // untouched.
            return DbHelper.Execute("UPDATE sleeplog SET sl_h = @p1, sl_i = @p2, sl_j = @p3, sl_k = @p4, sl_l = @p5, " +
                "sl_subjectivescore = @p6 WHERE sl_id = @p0",
                sl.Sl_id, sl.Sl_H, sl.Sl_I, sl.Sl_J, sl.Sl_K, sl.Sl_L, sl.Sl_SubjectiveScore) > 0;
        }
    }
}
