/*
 * Covers bowler management groups and their memberships, payments, records, database backup and
 * the lane-scoring push, each on a fresh championship from StartNew. The save calls for groups and
 * records return no id, so the tests take the assigned id from a callback on the calling or the
 * listening desk. The last test searches the service's standard output, which the fixture gathers
 * in Output, and then exercises a second failure path with a folder it creates and removes itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Simpler.Championships.Service.Transport;
using Xunit;

namespace Simpler.Championships.Service.Tests
{
    [Collection("service")]
    public class GroupPaymentRecordTests
    {
        private readonly ServiceFixture service;

        public GroupPaymentRecordTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void ABowlerJoinsAndLeavesAGroup()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            var bowler = EntryTests.NewBowler(desk.Service, "One");
            desk.Service.SaveBowlerManagementGroup(new LocalBowlerGroup { Name = "Northern Lakes", IsPayGroup = true });
            // The calling desk's own callback is the only place the new group id appears.
            var group = other.Next<LocalBowlerGroup>("BowlerManagementGroupUpserted");
            Assert.NotEqual(0, group.GroupId);
            Assert.Equal(group.GroupId, desk.Service.ListBowlerManagementGroups().Single(x => x.IsPayGroup).GroupId);

            var membership = new LocalGroupMember { GroupId = group.GroupId, BowlerId = bowler };
            Assert.True(desk.Service.SaveBowlerGroupMembership(membership));
            Assert.Equal(bowler, other.Next<LocalGroupMember>("BowlerGroupMembershipUpserted").BowlerId);
            // Saving the same membership again still answers true, yet the list below holds a
            // single row.
            Assert.True(desk.Service.SaveBowlerGroupMembership(membership));
            Assert.Single(desk.Service.ListGroupMemberships());
            // A membership for an unknown bowler is refused.
            Assert.False(desk.Service.SaveBowlerGroupMembership(new LocalGroupMember { GroupId = group.GroupId, BowlerId = 999 }));

            Assert.True(desk.Service.DeleteBowlerGroupMembership(membership));
            Assert.Equal(group.GroupId, other.Next<LocalGroupMember>("BowlerGroupMembershipDeleted").GroupId);
            // A second delete of the same membership answers false.
            Assert.False(desk.Service.DeleteBowlerGroupMembership(membership));
            Assert.Empty(desk.Service.ListGroupMemberships());
        }

        [Fact]
        public void APaymentAgainstASeriesIsSavedAndListed()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            var bowler = EntryTests.NewBowler(desk.Service, "One");
            var number = desk.Service.SaveEntry(new LocalEntry { Size = 1, Bowler1 = new LocalSeries { BowlerId = bowler } });
            var series = desk.Service.LoadEntry(number).Bowler1.SeriesId;

            // No comment or timestamp is given; the service supplies both.
            desk.Service.SavePayment(new LocalPayment { BowlerId = bowler, Amount = 45.5m, SeriesId = series });
            var pushed = other.Next<LocalPayment>("PaymentUpserted");
            Assert.NotEqual(0, pushed.Id);
            var listed = desk.Service.ListPayments().Single();
            Assert.Equal(series, listed.SeriesId);
            Assert.Null(listed.TrophyQualifierId);
            Assert.Equal(45.5m, listed.Amount);
            // The omitted comment reads back as an empty string rather than null.
            Assert.Equal("", listed.Comment);
            Assert.True(Math.Abs((listed.TimeStamp - DateTime.Now).TotalMinutes) < 1);

            listed.SeriesId = null;
            listed.Comment = "refund";
            // Saving the listed payment updates it: the series link is cleared and the timestamp
            // set on creation is kept.
            desk.Service.SavePayment(listed);
            var changed = desk.Service.ListPayments().Single();
            Assert.Null(changed.SeriesId);
            Assert.Equal(listed.TimeStamp, changed.TimeStamp);
        }

        [Fact]
        public void ARecordIsSavedListedAndDeleted()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            desk.Service.SaveRecord(new LocalRecord { DivisionId = 1, GenderId = 2, Grade = "A", Holders = "Sam One", Score = 812, SetDate = 2019, Size = 3 });
            // The record id is known only from the listening desk's callback.
            var id = other.Next<LocalRecord>("RecordUpserted").RecordId;
            var record = desk.Service.LoadRecords().Single();
            // Boxed into object arrays so one assertion compares values of mixed types.
            Assert.Equal(new object[] { id, 812, "Sam One" }, new object[] { record.RecordId, record.Score, record.Holders });

            desk.Service.DeleteRecord(id);
            Assert.Equal(id, other.Next<int>("RecordDeleted"));
            Assert.Empty(desk.Service.LoadRecords());
        }

        [Fact]
        public void ABackupCopyOfTheLoadedFileAppears()
        {
            var desk = service.Desk;
            var file = Path.GetFileNameWithoutExtension(service.StartNew().DataFile);
            Assert.True(desk.Service.BackupDatabase());
            // The copy is named after the data file plus a dash and a suffix, in the backup
            // folder; Single proves exactly one copy was made.
            Assert.Single(Directory.GetFiles(service.BackupFolder, file + "-*.sdf"));
        }

        [Fact]
        public void TheLaneScoringPushFailsWithoutALaneScoringSystem()
        {
            var desk = service.Desk;
            var file = service.StartNew().DataFile;
            // With no lane-scoring system found the push answers false, yet the code is still
            // stored, as the reload below shows.
            Assert.False(desk.Service.ComScoreFullPush("ABC"));
            // The reason is only written to the service's standard output, collected by the
            // fixture.
            Assert.Contains("Unable to find comscore or a P drive", string.Join("\n", service.Output));
            Assert.Equal("ABC", desk.Service.LoadChampionship(file).ComScoreCode);

            // Under Mono the P drive fallback is a folder of that name beside the service. Without its
            // template tables the push fails, and a second try must not take the half-made event folder as done.
            var template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"P:\bowldbf\");
            // Creating the empty folder lets the service find a lane-scoring location, so both
            // calls below fail later, at the template step.
            Directory.CreateDirectory(template);
            try
            {
                Assert.False(desk.Service.ComScoreFullPush("ABC"));
                Assert.False(desk.Service.ComScoreFullPush("ABC"));
            }
            finally
            {
                Directory.Delete(template, true);
                // The failed pushes leave an event folder named after the code; removing it keeps
                // later runs from finding it.
                Directory.Delete(template + @"\ABC", true);
            }
        }
    }
}
