/*
 * Runs parameterized SQL against PostgreSQL and builds filtered, paged queries for the service
 * classes. Every call opens its own connection from the RMSSS connection string and closes it once
 * the statement or read is done, so calls share no state. Criteria collects WHERE clauses and
 * numbers their values @p0, @p1 and so on in the order they are added. Page reuses that clause
 * list and value list for both the count and the page query, appending the LIMIT and OFFSET values
 * after the filter values. List maps result columns onto entity properties by name.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using Npgsql;

namespace Lorbevel.RMSSS.Service
{
    /// <summary>
    /// PostgreSQL 访问帮助类，连接串取自配置节 connectionStrings 的 RMSSS；
    /// SQL 中的 @p0、@p1 … 依次对应传入的参数值
    /// </summary>
    internal static class DbHelper
    {
        private static NpgsqlCommand Command(NpgsqlConnection conn, string sql, object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                // Parameter i is named p{i} to match @p{i} in the SQL; a null value is sent as
                // DBNull so it reaches the database as SQL NULL.
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }

        private static NpgsqlConnection Open()
        {
            // Throws if connectionStrings has no RMSSS entry, because the indexer then yields
            // null.
            NpgsqlConnection conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["RMSSS"].ConnectionString);
            conn.Open();
            return conn;
        }

        public static int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = Open())
            {
                // Returns the number of affected rows. For SQL holding several statements, Npgsql
                // reports the sum across them, and the delete-and-update and insert-and-update
                // callers build their true/false result on that.
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }

        public static DataTable Query(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = Open())
            using (IDataReader reader = Command(conn, sql, values).ExecuteReader())
            {
                DataTable dt = new DataTable();
                // Reads every row into memory before the reader and the connection are disposed.
                dt.Load(reader);
                return dt;
            }
        }

        /// <summary>
        /// 查询并按列名（不分大小写）填充实体的同名属性
        /// </summary>
        public static List<T> List<T>(string sql, params object[] values) where T : new()
        {
            List<T> list = new List<T>();
            DataTable dt = Query(sql, values);
            // Only writable properties with a matching column are filled; read-only ones such as
            // SleepBreathBreak.StateName, and columns with no property, are skipped. PostgreSQL
            // returns unquoted column names in lower case and the lookup ignores case, so the
            // column parent_id fills Parent_Id.
            var props = typeof(T).GetProperties().Where(p => p.CanWrite && dt.Columns.Contains(p.Name)).ToArray();
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (var p in props)
                {
                    // A NULL leaves the property at its default, for example 0 for an int or null
                    // for a string.
                    if (row[p.Name] != DBNull.Value)
                    {
                        // ChangeType converts the column value to the property type and throws
                        // when it cannot, for example for text that is not a number going into an
                        // int.
                        p.SetValue(item, Convert.ChangeType(row[p.Name], p.PropertyType));
                    }
                }
                list.Add(item);
            }
            return list;
        }
    }

    /// <summary>
    /// 查询条件：累积 WHERE 子句及其参数，并做分页查询
    /// </summary>
    internal class Criteria
    {
        private readonly List<string> clauses = new List<string>();
        /// <summary>
        /// Public so that callers building their own SQL from Where can pass the matching values,
        /// as SleepBreathBreak_BLL.GetAllByCondition does.
        /// </summary>
        public readonly List<object> Values = new List<object>();

        /// <summary>
        /// 加入一个条件，子句中的 {0}、{1} … 换成参数
        /// </summary>
        public Criteria Add(string clause, params object[] values)
        {
            object[] names = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // Numbering continues from the values already held, so each clause gets fresh
                // placeholders: after ForUser has taken @p0, a BETWEEN clause becomes @p1 and @p2.
                names[i] = "@p" + Values.Count;
                Values.Add(values[i]);
            }
            // Only the values become parameters; the clause text and any column name passed in go
            // into the SQL exactly as written.
            clauses.Add(string.Format(clause, names));
            return this;
        }

        public string Where
        {
            // Empty when no clause was added; otherwise it starts with a space, so it can be
            // appended straight after the FROM text.
            get { return clauses.Count == 0 ? "" : " WHERE " + string.Join(" AND ", clauses); }
        }

        /// <summary>
        /// 用户的通用条件：姓名包含、uid（小于等于0不限）、性别（空不限）、创建日期区间（两端都有才限，含结束日整天）
        /// </summary>
        public Criteria UserFilter(string name, int uid, string sex, DateTime[] createTime, string timeColumn)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // Matches the name anywhere in u.name; a % or _ typed in the name also acts as a
                // LIKE wildcard.
                Add("u.name LIKE {0}", "%" + name + "%");
            }
            if (uid > 0)
            {
                Add("u.uid = {0}", uid);
            }
            if (!string.IsNullOrEmpty(sex))
            {
                Add("u.sex = {0}", sex);
            }
            // Both ends must be given; MinValue on either side drops the date filter entirely.
            if (createTime != null && createTime.Length == 2 &&
                createTime[0] != DateTime.MinValue && createTime[1] != DateTime.MinValue)
            {
                // The end is moved to midnight after its date and made exclusive, so the whole end
                // day counts: [2026-08-02, 2026-08-02] becomes >= 2026-08-02 00:00 and <
                // 2026-08-03 00:00. timeColumn is read only here, which is why callers that pass
                // no dates pass null for it.
                Add(timeColumn + " >= {0} AND " + timeColumn + " < {1}", createTime[0], createTime[1].Date.AddDays(1));
            }
            return this;
        }

        /// <summary>
        /// 分页查询，pageIndex 从0开始
        /// </summary>
        public List<T> Page<T>(string select, string from, string orderBy, int pageIndex, int pageSize, out int count) where T : new()
        {
            // Runs the same WHERE and values without LIMIT; COUNT(*) is bigint in PostgreSQL,
            // hence the Convert.ToInt32.
            count = Convert.ToInt32(DbHelper.Query("SELECT COUNT(*) " + from + Where, Values.ToArray()).Rows[0][0]);
            int n = Values.Count;
            // LIMIT and OFFSET take the next two placeholder numbers. With two filter values,
            // pageIndex 2 and pageSize 10 give LIMIT @p2 = 10 and OFFSET @p3 = 20. A negative
            // pageIndex reads as page 0.
            object[] values = Values.Concat(new object[] { pageSize, Math.Max(pageIndex, 0) * pageSize }).ToArray();
            return DbHelper.List<T>(select + " " + from + Where + " ORDER BY " + orderBy +
                                    " LIMIT @p" + n + " OFFSET @p" + (n + 1), values);
        }
    }
}
