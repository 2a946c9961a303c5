/*
 * Pages, reads, adds, updates and deletes users; a main user has Parent_Id 0, and family members
 * point at it and are counted in its MemberNum. Writes build their column lists from the Users
 * property names held in Columns, so the entity and the users table must stay in step. Adding
 * always creates a patient row first and links the user to it. The add-or-update path falls back
 * to adding when no row has the given Uid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service.Interface;

namespace Lorbevel.RMSSS.Service
{
    /// <summary>
    /// 用户管理
    /// </summary>
    public class Users_BLL : IUsers
    {
        /// <summary>
        /// 可写入的列：除 Uid、PatientId 外的全部属性
        /// </summary>
        private static readonly string[] Columns = typeof(Users).GetProperties()
            .Select(p => p.Name).Where(n => n != "Uid" && n != "PatientId").ToArray();

        /// <summary>
        /// 按父Id分页查询（parentId 为0即主用户），pageIndex 从0开始
        /// </summary>
        public List<Users> SelectUsers(string name, int uid, int parentId, string sex, DateTime[] createTime, int pageIndex, int pageSize, ref int count)
        {
            // The parent clause is added after UserFilter, so its value takes the next
            // placeholder; parentId 0 lists main users only.
            return new Criteria().UserFilter(name, uid, sex, createTime, "u.createtime").Add("u.parent_id = {0}", parentId)
                .Page<Users>("SELECT u.*", "FROM users u", "u.uid", pageIndex, pageSize, out count);
        }

        /// <summary>
        /// 分页查询全部用户，pageIndex 从0开始
        /// </summary>
        public List<Users> SelectUsers(string name, int uid, string sex, DateTime[] createTime, int pageIndex, int pageSize, ref int count)
        {
            return new Criteria().UserFilter(name, uid, sex, createTime, "u.createtime")
                .Page<Users>("SELECT u.*", "FROM users u", "u.uid", pageIndex, pageSize, out count);
        }

        public List<Users> SelectUsersByParentId(int parentId)
        {
            // Unpaged; parentId 0 returns every main user.
            return DbHelper.List<Users>("SELECT * FROM users WHERE parent_id = @p0 ORDER BY uid", parentId);
        }

        public bool BatchDeleteUserByUid(List<int> uids)
        {
            // Deletes only the users rows; the member counts of their parents are not changed
            // here.
            return DbHelper.Execute("DELETE FROM users WHERE uid = ANY(@p0)", uids.ToArray()) > 0;
        }

        public bool RemoveUserByUid(int uid)
        {
            return DbHelper.Execute("DELETE FROM users WHERE uid = @p0", uid) > 0;
        }

        /// <summary>
        /// 删除家庭成员，其主用户的成员数减一
        /// </summary>
        public bool DeleteUserAndUpdateMemberNum(int uid, int parentId)
        {
            // Both statements run in one command, and the membernum > 0 guard keeps the count from
            // going below 0. The result is true if either statement changed a row, because the
            // affected counts are summed.
            return DbHelper.Execute("DELETE FROM users WHERE uid = @p0; " +
                "UPDATE users SET membernum = membernum - 1 WHERE uid = @p1 AND membernum > 0", uid, parentId) > 0;
        }

        public Users SelectUsersBaseInfoById(int uid)
        {
            return GetUserByUid(uid);
        }

        public Users GetUserByUid(int uid)
        {
            // Null when no user has that uid.
            return DbHelper.List<Users>("SELECT * FROM users WHERE uid = @p0", uid).FirstOrDefault();
        }

        /// <summary>
        /// 新增病人档案及用户；type 1 主用户，2 家庭成员（其主用户的成员数加一）
        /// </summary>
        public bool AddPatientAndUsers(Users user, int type)
        {
            if (user == null)
            {
                return false;
            }
            // @p0 to @p3 feed the patient insert; the Users columns follow from @p4 onward, in
            // Columns order.
            List<object> values = new List<object> { user.Name, user.Sex, user.Age, user.Phone };
            values.AddRange(Columns.Select(c => typeof(Users).GetProperty(c).GetValue(user)));
            // The CTE inserts the patient and passes the patientid it returns to the users insert
            // within the same statement; Uid is not written.
            string sql = "WITH p AS (INSERT INTO patient (name, sex, age, phone) VALUES (@p0, @p1, @p2, @p3) RETURNING patientid) " +
                "INSERT INTO users (patientid, " + string.Join(", ", Columns) + ") SELECT p.patientid, " +
                string.Join(", ", Columns.Select((c, i) => "@p" + (i + 4))) + " FROM p";
            if (type == 2)
            {
                // The parent's id takes the number after the last column. Users has 36 writable
                // columns, so the values run from @p0 to @p39 and this one is @p40. Any type other
                // than 2 adds the user without touching a member count.
                sql += "; UPDATE users SET membernum = membernum + 1 WHERE uid = @p" + values.Count;
                values.Add(user.Parent_Id);
            }
            return DbHelper.Execute(sql, values.ToArray()) > 0;
        }

        /// <summary>
        /// 按 Uid 修改用户，没有这个用户时新增
        /// </summary>
        public bool AddOrUpdateByUidUser(Users user)
        {
            if (user == null)
            {
                return false;
            }
            List<object> values = Columns.Select(c => typeof(Users).GetProperty(c).GetValue(user)).ToList();
            values.Add(user.Uid);
            // SET uses @p0 onward in Columns order, and the Uid takes the next number: @p36 for
            // the 36 columns.
            string sql = "UPDATE users SET " + string.Join(", ", Columns.Select((c, i) => c + " = @p" + i)) +
                " WHERE uid = @p" + Columns.Length;
            // The add runs only when the update changed no row, with UType as the add type, so a
            // UType of 2 also bumps the parent's member count. The Uid passed in is not written by
            // the add.
            return DbHelper.Execute(sql, values.ToArray()) > 0 || AddPatientAndUsers(user, user.UType);
        }
    }
}
