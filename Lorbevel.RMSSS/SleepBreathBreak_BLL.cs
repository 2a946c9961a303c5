/*
 * Searches sleep apnea patient records joined with the user's name, sex, age and phone, either as
 * a page ordered by sbb_id or as a full table ready for export, and changes a record's state. Both
 * reads share Filter, so the page and the export apply the same conditions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorbevel.RMSSS.Entity;

namespace Lorbevel.RMSSS.Service
{
    /// <summary>
    /// 睡眠呼吸暂停患者管理
    /// </summary>
    public class SleepBreathBreak_BLL
    {
        private const string Select = "SELECT b.*, u.name, u.sex, u.age, u.phone";
        private const string From = "FROM sleepbreathbreak b JOIN users u ON u.uid = b.uid";

        /// <summary>
        /// 姓名、性别、状态（小于等于0不限）、创建日期区间
        /// </summary>
        private static Criteria Filter(string name, string sex, int state, DateTime[] createTime)
        {
            // Name, sex and the whole-day date range go through UserFilter on b.createtime. The
            // state clause is added last, so its placeholder number follows theirs.
            Criteria c = new Criteria().UserFilter(name, 0, sex, createTime, "b.createtime");
            return state > 0 ? c.Add("b.state = {0}", state) : c;
        }

        /// <summary>
        /// 分页查询，pageIndex 从1开始
        /// </summary>
        public List<SleepBreathBreak> GetListByCondition(string name, string sex, int state, DateTime[] createTime, int pageIndex, int pageSize, out int count)
        {
            return Filter(name, sex, state, createTime)
                .Page<SleepBreathBreak>(Select, From, "b.sbb_id", pageIndex - 1, pageSize, out count);
        }

        /// <summary>
        /// 按条件取全部记录，列与导出表头一致：用户ID,姓名,性别,年龄,患者状态,电话号码
        /// </summary>
        public DataTable GetAllByCondition(string name, string sex, int state, DateTime[] createTime)
        {
            Criteria c = Filter(name, sex, state, createTime);
            // Columns added by name alone are string columns, so Uid and Age are stored as text.
            DataTable dt = new DataTable();
            foreach (string column in new[] { "用户ID", "姓名", "性别", "年龄", "患者状态", "电话号码" })
            {
                dt.Columns.Add(column);
            }
            // No LIMIT here: every matching row is read. The Where text and Values of the same
            // Criteria are used together so their placeholders line up.
            foreach (SleepBreathBreak b in DbHelper.List<SleepBreathBreak>(Select + " " + From + c.Where + " ORDER BY b.sbb_id", c.Values.ToArray()))
            {
                // Values go in header order, with the state written as its name through StateName.
                dt.Rows.Add(b.Uid, b.Name, b.Sex, b.Age, b.StateName, b.Phone);
            }
            return dt;
        }

        public bool UpdateState(int state, int sbbId)
        {
            // Any int is stored as the state; the result is true only when a row with that sbb_id
            // exists.
            return DbHelper.Execute("UPDATE sleepbreathbreak SET state = @p0 WHERE sbb_id = @p1", state, sbbId) > 0;
        }
    }
}
