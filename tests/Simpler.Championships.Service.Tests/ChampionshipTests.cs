/*
 * Drives the running service through the fixture's calling desk and checks championship-level
 * behaviour. It covers the heartbeat, the fault raised before any championship is loaded, saving,
 * listing and reloading a championship file, refusal of an untitled one, unreadable files, the web
 * target, and the default payout table. The second desk only listens, so a callback arriving there
 * shows the service pushed the change to another subscriber. Tests that need a loaded championship
 * call StartNew first, which also empties both callback queues so that Next only sees what the
 * test itself causes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Simpler.Championships.Service.BaseData;
using Simpler.Championships.Service.Transport;
using Simpler.Tenpin.Integration;
using Xunit;

namespace Simpler.Championships.Service.Tests
{
    /// <summary>
    /// Joins the collection that shares one ServiceFixture; xUnit does not run tests of one
    /// collection in parallel, and these tests need that because they all switch the service's
    /// loaded championship.
    /// </summary>
    [Collection("service")]
    public class ChampionshipTests
    {
        private readonly ServiceFixture service;

        public ChampionshipTests(ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void HeartbeatAnswersTheTime()
        {
            var desk = service.Desk;
            // The service runs on the same machine, so its clock should answer within a minute of
            // the test's own.
            Assert.True(Math.Abs((desk.Service.Heartbeat() - DateTime.Now).TotalMinutes) < 1);
        }

        [Fact]
        public void AnOperationBeforeAnyChampionshipIsLoadedAnswersWithAFault()
        {
            // The fixture makes this call in its constructor, before any test loads a file; the
            // null-conditional turns a missing fault into a failed equality instead of a
            // NullReferenceException.
            Assert.Equal("No championship is loaded.", service.FaultBeforeLoading?.Message);
        }

        [Fact]
        public void ANewChampionshipIsSavedListedAndLoadedBack()
        {
            var desk = service.Desk;
            var other = service.Other;
            // A fresh file name keeps this test apart from files other tests leave in the shared
            // data folder.
            var file = "open-" + Guid.NewGuid().ToString("N") + ".sdf";
            var championship = new LocalChampionship
            {
                Title = "Summer Open",
                DataFile = file,
                StartDate = new DateTime(2027, 1, 9, 9, 30, 0),
                Director = "A. Director",
                CostSquad = 45.5m,
                Slug = "summer",
                WebTarget = TargetEnvironment.Staging,
                AverageCutoffGames = 30,
                Gradings = new List<Grading> { new Grading { Division = 1, Gender = 2, Size = 1, Open = 200, A = 180 } },
                Overrides = new List<GradeOverride> { new GradeOverride { Grade = "A", Override = "Premier", Code = "P" } },
            };

            Assert.True(desk.Service.SaveChampionship(championship));
            // Other never calls, so this callback proves the save was pushed to subscribers; the
            // match skips upserts for other files still queued.
            Assert.Equal("Summer Open", other.Next<LocalChampionship>("ChampionshipUpserted", x => x.DataFile == file).Title);

            var listed = desk.Service.ListChampionships().Single(x => x.DataFile == file);
            Assert.Equal("Summer Open", listed.Title);
            // The listing reports the start date as Start, and it must equal the value saved.
            Assert.Equal(championship.StartDate, listed.Start);

            var loaded = desk.Service.LoadChampionship(file);
            Assert.Equal(45.5m, loaded.CostSquad);
            Assert.Equal("A. Director", loaded.Director);
            Assert.Equal(TargetEnvironment.Staging, loaded.WebTarget);
            Assert.Equal(30, loaded.AverageCutoffGames);
            // The service assigns a guid and leaves the championship not activated on its first
            // save.
            Assert.NotEqual(Guid.Empty, loaded.ChampionshipGuid);
            Assert.False(loaded.IsActivated);
            Assert.Equal(180, loaded.Gradings.Single().A);
            Assert.Equal("Premier", loaded.Overrides.Single().Override);

            // Saving the loaded object again must update the same file: the title changes, the
            // guid stays, and the cleared Gradings list removes the stored grading.
            loaded.Title = "Summer Open 2027";
            loaded.Gradings.Clear();
            Assert.True(desk.Service.SaveChampionship(loaded));
            var again = desk.Service.LoadChampionship(file);
            Assert.Equal("Summer Open 2027", again.Title);
            Assert.Equal(loaded.ChampionshipGuid, again.ChampionshipGuid);
            Assert.Empty(again.Gradings);
        }

        [Fact]
        public void AChampionshipWithoutTitleIsRefused()
        {
            var desk = service.Desk;
            Assert.False(desk.Service.SaveChampionship(new LocalChampionship { DataFile = "untitled-" + Guid.NewGuid().ToString("N") + ".sdf" }));
            // The heartbeat after the refused save shows it answered false without faulting the
            // channel.
            Assert.True(desk.Service.Heartbeat() > DateTime.MinValue);
        }

        [Fact]
        public void AMissingFileLoadsNothingAndKeepsTheLoadedChampionship()
        {
            var desk = service.Desk;
            var loaded = service.StartNew("Kept");
            // Loading a file that does not exist answers null.
            Assert.Null(desk.Service.LoadChampionship("missing.sdf"));
            // SetWebTarget acts on whatever is loaded and pushes it, so the title in the callback
            // shows the championship loaded before the failed load is still the current one.
            desk.Service.SetWebTarget(1);
            Assert.Equal(loaded.Title, desk.Next<LocalChampionship>("ChampionshipUpserted").Title);
        }

        [Fact]
        public void AnUnreadableFileIsLeftOutOfTheList()
        {
            var file = "broken-" + Guid.NewGuid().ToString("N") + ".sdf";
            // Written straight into the service's data folder, so the file exists but cannot be
            // opened as a database.
            File.WriteAllText(Path.Combine(service.DataFolder, file), "not a database");
            var desk = service.Desk;
            Assert.DoesNotContain(desk.Service.ListChampionships(), x => x.DataFile == file);
        }

        [Fact]
        public void SetWebTargetIsSavedAndPushed()
        {
            var desk = service.Desk;
            var other = service.Other;
            var loaded = service.StartNew();
            // Ensures the next ChampionshipUpserted on Other is the one SetWebTarget causes.
            other.Clear();
            // SetWebTarget takes the enum's int value.
            desk.Service.SetWebTarget((int)TargetEnvironment.Development);
            Assert.Equal(TargetEnvironment.Development, other.Next<LocalChampionship>("ChampionshipUpserted").WebTarget);
            // Reloading from the file shows the new target was saved, not only pushed.
            Assert.Equal(TargetEnvironment.Development, desk.Service.LoadChampionship(loaded.DataFile).WebTarget);
        }

        [Fact]
        public void ABlankChampionshipHasTwentyPayoutRowsEachSharingAHundred()
        {
            var desk = service.Desk;
            service.StartNew();
            var payouts = desk.Service.ListPayoutDistributions();
            // Rows run from 1 to 20 places, one row per number of places paid.
            Assert.Equal(Enumerable.Range(1, 20), payouts.Select(x => x.Places));
            foreach (var p in payouts)
            {
                var shares = new[] { p.P1, p.P2, p.P3, p.P4, p.P5, p.P6, p.P7, p.P8, p.P9, p.P10, p.P11, p.P12, p.P13, p.P14, p.P15, p.P16, p.P17, p.P18, p.P19, p.P20 };
                // Each row's shares add up to exactly 100, and exactly Places of the twenty
                // columns are set, the rest null.
                Assert.Equal(100, shares.Sum());
                Assert.Equal(p.Places, shares.Count(x => x.HasValue));
            }
            // Index 2 is the three-place row: 51 + 33 + 16 = 100.
            Assert.Equal(new int?[] { 51, 33, 16 }, new[] { payouts[2].P1, payouts[2].P2, payouts[2].P3 });
        }
    }
}
