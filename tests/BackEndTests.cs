/*
 * Calls Users_BLL and SleepLog_BLL directly and checks their results and the rows they change.
 * Each test works only on rows under its own fresh name, so the name filter keeps other data out
 * of every count. The count passed by ref or out holds the total of all matches, not the size of
 * the returned page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service;
using Xunit;

namespace RMSSSWeb.Tests
{
    /// <summary>
    /// The back end's filter, paging and member-count rules that the lists and forms rest on.
    /// </summary>
    public class BackEndTests
    {
        private readonly Users_BLL users = new Users_BLL();
        /// <summary>
        /// Both elements are default values, which is DateTime.MinValue. The head-only search below
        /// still finds its rows with this array, so it sets no date bound.
        /// </summary>
        private static readonly DateTime[] AnyTime = new DateTime[2];

        [Fact]
        public void HeadFormListsHeadsOnlyAndAllFormListsMembersToo()
        {
            string name = Db.UniqueName("家");
            int head = Db.User(name + "主", memberNum: 1);
            Db.User(name + "员", parentId: head);
            int count = 0;
            // This longer overload returns head users only: the member created under head is left
            // out, so count is 1.
            List<Users> heads = users.SelectUsers(name, 0, 0, "", AnyTime, 0, 10, ref count);
            Assert.Equal(new[] { head }, heads.Select(u => u.Uid));
            Assert.Equal(1, count);
            // With -1 in the uid position of the shorter overload, both the head and its member
            // match.
            users.SelectUsers(name, -1, "", null, 0, 10, ref count);
            Assert.Equal(2, count);
        }

        [Fact]
        public void FiltersByUidSexAndWholeDaysOfTheDateRange()
        {
            string name = Db.UniqueName("筛");
            int man = Db.User(name, "男", createTime: "2026-03-10 23:30");
            Db.User(name, "女", createTime: "2026-03-12 08:00");
            int count = 0;
            Assert.Equal(man, users.SelectUsers(name, man, "", null, 0, 10, ref count).Single().Uid);
            Assert.Equal(man, users.SelectUsers(name, 0, "男", null, 0, 10, ref count).Single().Uid);
            // A start and an end on the same day still match the man's 23:30 row, so the end bound
            // covers that whole day.
            DateTime[] tenth = { new DateTime(2026, 3, 10), new DateTime(2026, 3, 10) };
            Assert.Equal(man, users.SelectUsers(name, 0, "", tenth, 0, 10, ref count).Single().Uid);
            // The start falls between the two rows and MinValue stands as the end, yet both rows
            // still count, so a range with no end is not applied.
            DateTime[] onlyStart = { new DateTime(2026, 3, 11), DateTime.MinValue };
            users.SelectUsers(name, 0, "", onlyStart, 0, 10, ref count);
            Assert.Equal(2, count);
        }

        [Fact]
        public void PagesAreZeroBasedForUsersAndOneBasedForSleepLogs()
        {
            string name = Db.UniqueName("页");
            int[] uids = { Db.User(name), Db.User(name), Db.User(name) };
            int count = 0;
            // Page index 1 with size 2 skips two rows and returns only the third uid, so the index
            // is zero-based.
            Assert.Equal(uids.Skip(2), users.SelectUsers(name, 0, "", null, 1, 2, ref count).Select(u => u.Uid));
            Assert.Equal(3, count);
            foreach (int uid in uids)
            {
                Db.Scalar("INSERT INTO sleeplog (uid) VALUES (@p0)", uid);
            }
            // Here the page number comes first and 1 is the first page: two logs come back while
            // count totals three.
            List<SleepLog> first = new SleepLog_BLL().SelectSleepLog(1, 2, out count, name, 0, "", AnyTime);
            Assert.Equal(2, first.Count);
            Assert.Equal(3, count);
        }

        [Fact]
        public void FamilyMemberAddAndDeleteKeepTheHeadsMemberCount()
        {
            string name = Db.UniqueName("户");
            Assert.True(users.AddPatientAndUsers(new Users { Name = name, UType = 1, CreateTime = DateTime.Now }, 1));
            // A null user gives false rather than an exception.
            Assert.False(users.AddPatientAndUsers(null, 1));
            int count = 0;
            Users head = users.SelectUsers(name, 0, 0, "", AnyTime, 0, 10, ref count).Single();
            // The new head's PatientId names a patient row that holds the same name.
            Assert.Equal(name, Db.Scalar("SELECT name FROM patient WHERE patientid = @p0", head.PatientId));

            Assert.True(users.AddPatientAndUsers(new Users { Name = name + "子", UType = 2, Parent_Id = head.Uid, CreateTime = DateTime.Now }, 2));
            Assert.Equal(1, users.GetUserByUid(head.Uid).MemberNum);
            Users member = users.SelectUsersByParentId(head.Uid).Single();

            // The delete takes the member's uid and then the head's uid. It brings MemberNum back
            // to 0, and GetUserByUid then finds no member.
            Assert.True(users.DeleteUserAndUpdateMemberNum(member.Uid, head.Uid));
            Assert.Equal(0, users.GetUserByUid(head.Uid).MemberNum);
            Assert.Null(users.GetUserByUid(member.Uid));
        }
    }
}
