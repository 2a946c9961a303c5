/*
 * Lists objective sleep assessments joined with the user's name, age, sex and type, filtered by
 * user name, creation time or score and paged newest first through Criteria.Page. It also deletes
 * records and fetches one record by id. Unlike the analysis queries, none of these narrow the
 * results to one user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service.Interface;

namespace Lorbevel.RMSSS.Service
{
    /// <summary>
    /// 客观睡眠评估管理，分页的 pageIndex 从0开始
    /// </summary>
    public class Osqe_BLL : IOsqe
    {
        private const string Select = "SELECT o.*, u.name, u.age, u.sex, u.utype";
        private const string From = "FROM osqe o JOIN users u ON u.uid = o.uid";
        private const string OrderBy = "o.createtime DESC, o.oi_id DESC";

        public List<Osqe> GetOsqeByName(string name, int pageSize, int pageIndex, out int total)
        {
            // Only the name filter can apply, so a null or empty name lists every assessment.
            return new Criteria().UserFilter(name, 0, null, null, null)
                .Page<Osqe>(Select, From, OrderBy, pageIndex, pageSize, out total);
        }

        public List<Osqe> GetOsqeByTime(DateTime begin, DateTime end, int pageSize, int pageIndex, out int total)
        {
            // BETWEEN includes both bounds exactly as given, time of day included.
            return new Criteria().Add("o.createtime BETWEEN {0} AND {1}", begin, end)
                .Page<Osqe>(Select, From, OrderBy, pageIndex, pageSize, out total);
        }

        public List<Osqe> GetOsqeByScore(int minScore, int maxScore, int pageSize, int pageIndex, out int total)
        {
            // Inclusive at both ends; a minScore greater than maxScore matches nothing.
            return new Criteria().Add("o.score BETWEEN {0} AND {1}", minScore, maxScore)
                .Page<Osqe>(Select, From, OrderBy, pageIndex, pageSize, out total);
        }

        public bool DelOsqeByoId(List<int> ids)
        {
            // The int[] binds as the single array parameter @p0; an empty list deletes nothing and
            // returns false.
            return DbHelper.Execute("DELETE FROM osqe WHERE oi_id = ANY(@p0)", ids.ToArray()) > 0;
        }

        public bool DelOsqeById(int id)
        {
            return DbHelper.Execute("DELETE FROM osqe WHERE oi_id = @p0", id) > 0;
        }

        public Osqe GetOsqeById(int id)
        {
            // Null when no assessment has that id.
            return DbHelper.List<Osqe>(Select + " " + From + " WHERE o.oi_id = @p0", id).FirstOrDefault();
        }
    }
}
