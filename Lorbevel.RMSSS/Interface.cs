/*
 * Contracts that the pages call for user, sleep log, objective sleep assessment and analysis data,
 * each implemented by the matching _BLL class on top of Criteria and DbHelper. Page numbering is
 * not uniform: the implementations read pageIndex as 0-based for IUsers, IOsqe and IAnalysis but
 * as 1-based for ISleepLog. The total row count comes back through count or total.
 */
using System;
using System.Collections.Generic;
using Lorbevel.RMSSS.Entity;

namespace Lorbevel.RMSSS.Service.Interface
{
    public interface IUsers
    {
        /// <summary>
        /// count is ref here, but the implementation overwrites it without reading it.
        /// </summary>
        List<Users> SelectUsers(string name, int uid, int parentId, string sex, DateTime[] createTime, int pageIndex, int pageSize, ref int count);
        List<Users> SelectUsers(string name, int uid, string sex, DateTime[] createTime, int pageIndex, int pageSize, ref int count);
        List<Users> SelectUsersByParentId(int parentId);
        bool BatchDeleteUserByUid(List<int> uids);
        bool RemoveUserByUid(int uid);
        bool DeleteUserAndUpdateMemberNum(int uid, int parentId);
        Users SelectUsersBaseInfoById(int uid);
        Users GetUserByUid(int uid);
        /// <summary>
        /// Type 2 also increments the parent's member count; any other value adds the user without
        /// it.
        /// </summary>
        bool AddPatientAndUsers(Users user, int type);
        bool AddOrUpdateByUidUser(Users user);
    }

    public interface ISleepLog
    {
        List<SleepLog> SelectSleepLog(int pageIndex, int pageSize, out int count, string name, int uid, string sex, DateTime[] createTime);
        bool BatchDeleteSleepLogBysl_id(List<int> ids);
        bool RemoveSleepLogBysl_id(int sl_id);
        SleepLog SelectSleepLogBysl_id(int sl_id);
        bool UpdateSleepLogBysl_id(SleepLog sl);
    }

    public interface IOsqe
    {
        List<Osqe> GetOsqeByName(string name, int pageSize, int pageIndex, out int total);
        List<Osqe> GetOsqeByTime(DateTime begin, DateTime end, int pageSize, int pageIndex, out int total);
        List<Osqe> GetOsqeByScore(int minScore, int maxScore, int pageSize, int pageIndex, out int total);
        bool DelOsqeByoId(List<int> ids);
        bool DelOsqeById(int id);
        Osqe GetOsqeById(int id);
    }

    public interface IAnalysis
    {
        /// <summary>
        /// The implementation filters on user name and an optional uid, not on an analysis id; an
        /// empty uid means any user.
        /// </summary>
        List<Analysis> GetAnalysisById(string name, string uid, int pageSize, int pageIndex, out int total);
        List<Analysis> GetAnalysisByTime(DateTime begin, DateTime end, string uid, int pageSize, int pageIndex, out int total);
        bool DelAnalysisById(int id);
        bool DelAnalysisBysId(List<int> ids);
    }
}
