/*
 * Serves paged lists of sleep analysis records joined with the owning user's name, filtered by
 * user name or by creation time, and deletes records by id. Each list starts from ForUser, which
 * can narrow the query to one user, and ends in Criteria.Page, which runs a count and a
 * LIMIT/OFFSET select built from the shared SELECT, FROM and ORDER BY pieces.
 */
using System;
using System.Collections.Generic;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service.Interface;

namespace Lorbevel.RMSSS.Service
{
    /// <summary>
    /// 睡眠分析管理，分页的 pageIndex 从0开始；uid 为空时不限用户
    /// </summary>
    public class Analysis_BLL : IAnalysis
    {
        private const string Select = "SELECT a.*, u.name";
        private const string From = "FROM analysis a JOIN users u ON u.uid = a.uid";
        /// <summary>
        /// Newest first; al_id breaks ties between equal timestamps, so the row order stays fixed
        /// across pages.
        /// </summary>
        private const string OrderBy = "a.createtime DESC, a.al_id DESC";

        private static Criteria ForUser(string uid)
        {
            Criteria c = new Criteria();
            // Compares the text form of a.uid, so a uid of "7" matches user 7. This clause takes
            // @p0, ahead of any filter added later.
            return string.IsNullOrEmpty(uid) ? c : c.Add("a.uid::text = {0}", uid);
        }

        public List<Analysis> GetAnalysisById(string name, string uid, int pageSize, int pageIndex, out int total)
        {
            // Despite the method name, only the user-name filter can apply here, since uid 0 and
            // null sex and dates add nothing.
            return ForUser(uid).UserFilter(name, 0, null, null, null)
                .Page<Analysis>(Select, From, OrderBy, pageIndex, pageSize, out total);
        }

        public List<Analysis> GetAnalysisByTime(DateTime begin, DateTime end, string uid, int pageSize, int pageIndex, out int total)
        {
            return ForUser(uid).Add("a.createtime BETWEEN {0} AND {1}", begin, end)
                .Page<Analysis>(Select, From, OrderBy, pageIndex, pageSize, out total);
        }

        public bool DelAnalysisById(int id)
        {
            return DbHelper.Execute("DELETE FROM analysis WHERE al_id = @p0", id) > 0;
        }

        public bool DelAnalysisBysId(List<int> ids)
        {
            // An int[] is not an object[], so the whole array binds as the single parameter @p0
            // and ANY matches each id. An empty list deletes nothing and returns false.
            return DbHelper.Execute("DELETE FROM analysis WHERE al_id = ANY(@p0)", ids.ToArray()) > 0;
        }
    }
}
