/*
 * Tests the championship service's web features: publishing, activation, downloading records and
 * verifying averages. Each test starts a championship through the shared fixture and drives it
 * with `desk.Service` calls. Published output is then read back from JSON files in the fixture's
 * web data folder, while input the service downloads is written there first. Generated ids and
 * pushed changes are read from the queued notifications that `Next` returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Simpler.Championships.Service.Transport;
using Simpler.Championships.Service.Transport.WebApi;
using Xunit;

namespace Simpler.Championships.Service.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so the fresh championship each
    /// test starts is not disturbed by another test in this collection.
    /// </summary>
    [Collection("service")]
    public class WebSiteTests
    {
        private readonly ServiceFixture service;

        public WebSiteTests(ServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Creates `size` bowlers, saves an entry holding the first one (and the second when size
        /// &gt; 1), then saves one series of three games for the first bowler only. `games` needs
        /// at least three items, and a null game is saved as unplayed. The returned series carries
        /// the entry number that the service assigned.
        /// </summary>
        private static LocalSeries Entered(IChampionshipService desk, Guid squad, int size, params int?[] games)
        {
            var slots = Enumerable.Range(0, size).Select(i => new LocalSeries { BowlerId = EntryTests.NewBowler(desk, "Bowler" + i) }).ToArray();
            var number = desk.SaveEntry(new LocalEntry { Size = size, SquadGuid = squad, Bowler1 = slots[0], Bowler2 = size > 1 ? slots[1] : null });
            var series = new LocalSeries { EntryNumber = number, BowlerId = slots[0].BowlerId, Game1 = games[0], Game2 = games[1], Game3 = games[2] };
            // The results must save, or every later assertion about scores would be testing
            // nothing.
            Assert.True(desk.SaveResults(new List<LocalSeries> { series }));
            return series;
        }

        [Fact]
        public void PublishingSendsTheWholeCarnivalWithTheAccountsCredentials()
        {
            var desk = service.Desk;
            var championship = service.StartNew("Published Open");
            championship.CostSquad = 45.5m;
            championship.Overrides.Add(new BaseData.GradeOverride { Grade = "A", Override = "Premier", Code = "P" });
            Assert.True(desk.Service.SaveChampionship(championship));
            var open = new SquadDefinition { Guid = Guid.NewGuid(), Start = new DateTime(2027, 1, 9, 9, 0, 0), LeftLane = 1, RightLane = 12, MaxPerPair = 6, AllowSingles = true, AllowDoubles = true };
            var dear = new SquadDefinition { Guid = Guid.NewGuid(), Start = new DateTime(2027, 1, 9, 13, 0, 0), LeftLane = 1, RightLane = 4, MaxPerPair = 6, AllowTrios = true, SquadCostOverride = 30m };
            desk.Service.SaveSquad(open);
            desk.Service.SaveSquad(dear);
            // A single whose third game is left null, so the publish must cope with an unplayed
            // game.
            var single = Entered(desk.Service, open.Guid, 1, 200, 210, null);
            // A pair entry; its two bowlers bring the published bowler count to three, but only
            // the first bowler has scores.
            var pair = Entered(desk.Service, open.Guid, 2, 150, 160, 170);
            desk.Service.SaveTrophyEvent(new LocalTrophyEvent { Name = "Masters", Letter = "M" });
            // The event id is generated by the service, so it is taken from the upsert
            // notification rather than from the saved object.
            var eventId = desk.Next<LocalTrophyEvent>("TrophyEventUpserted").EventId;
            desk.Service.SaveTrophyDivision(new LocalTrophyDivision { EventId = eventId, Name = "Scratch", QualifyingCount = 1, HcpPct = 0 });
            var divisionId = desk.Next<LocalTrophyDivision>("TrophyDivisionUpserted").DivisionId;
            desk.Service.SaveTrophyQualifiers(new List<LocalQualifier>
            {
                new LocalQualifier { DivisionId = divisionId, BowlerId = single.BowlerId, EntryNumber = single.EntryNumber, Scratch = 410 },
                new LocalQualifier { DivisionId = divisionId, BowlerId = pair.BowlerId, EntryNumber = pair.EntryNumber, Scratch = 480 },
            });

            // A wrong password must be refused before the correct one succeeds. The `true`
            // argument comes back as `Wipefirst` in the published file.
            Assert.False(desk.Service.PublishToWebApi(true, ServiceFixture.WebAccount, "wrong"));
            Assert.True(desk.Service.PublishToWebApi(true, ServiceFixture.WebAccount, ServiceFixture.WebPassword));

            var carnival = JsonConvert.DeserializeObject<WebCarnival>(File.ReadAllText(Path.Combine(service.WebData, "carnival.json")));
            Assert.Equal(championship.ChampionshipGuid, carnival.EventGuid);
            Assert.Equal("Published Open", carnival.Title);
            Assert.True(carnival.Wipefirst);
            Assert.Equal(3, carnival.Bowlers.Count);
            var series = carnival.Series.Single(x => x.BowlerId == single.BowlerId);
            // The null third game is published as 0, and the total is 200 + 210 = 410.
            Assert.Equal(new[] { 200, 210, 0, 410 }, new[] { series.Score1, series.Score2, series.Score3, series.Total });
            Assert.Null(series.Frames1);
            // Entries ordered by number give the single's 410 and the pair's 150 + 160 + 170 =
            // 480.
            Assert.Equal(new int?[] { 410, 150 + 160 + 170 }, carnival.Entries.OrderBy(x => x.Number).Select(x => x.TotalScore));
            Assert.Equal("Premier", carnival.GradeOverrides.Single().Override);
            Assert.False(carnival.Divisions.Single().IsHandicap);
            // Ordered by scratch, 410 is ranked 2 and 480 is ranked 1, so the higher scratch ranks
            // first.
            Assert.Equal(new int?[] { 2, 1 }, carnival.Qualifying.OrderBy(x => x.Scratch).Select(x => x.Rank));

            var squad = carnival.Squads.Single(x => x.SquadGuid == open.Guid);
            // 12 lanes of 6 a pair hold 36, less the 3 bowlers entered.
            Assert.Equal(new[] { 12, 1, 1, 0, 33, 16, 0 }, new[] { squad.Lanes, squad.InSingles, squad.InDoubles, squad.InTeams, squad.FreeSingles, squad.FreeDoubles, squad.FreeTeams });
            // This squad has no cost override, so the championship's `CostSquad` applies.
            Assert.Equal(45.5m, squad.Cost);
            var teams = carnival.Squads.Single(x => x.SquadGuid == dear.Guid);
            // This squad allows only trios, so its only free places are 4 teams.
            Assert.Equal(new[] { 4, 0, 0, 4 }, new[] { teams.Lanes, teams.FreeSingles, teams.FreeDoubles, teams.FreeTeams });
            Assert.Equal(30m, teams.Cost);
        }

        [Fact]
        public void ActivationIsRefusedAndTheChampionshipStaysUnactivated()
        {
            var desk = service.Desk;
            var file = service.StartNew().DataFile;
            // Activation fails even with valid credentials. Reloading the data file shows that no
            // activated flag was stored.
            Assert.False(desk.Service.ActivateCarnival(ServiceFixture.WebAccount, ServiceFixture.WebPassword));
            Assert.False(desk.Service.LoadChampionship(file).IsActivated);
        }

        [Fact]
        public void DownloadedRecordsReplaceTheLocalOnes()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            // This local record must be gone after the download, which shows that the download
            // replaces records rather than merging them.
            desk.Service.SaveRecord(new LocalRecord { Grade = "B", Holders = "Old", Score = 600 });
            var records = new[] { new LocalRecord { DivisionId = 1, GenderId = 1, Grade = "A", Holders = "Pat Site", Score = 835, SetDate = 2021, Size = 1 } };
            File.WriteAllText(Path.Combine(service.WebData, "records.json"), JsonConvert.SerializeObject(records));
            // Clearing the second client's queue means `Next` sees only the notification pushed by
            // the download.
            other.Clear();

            desk.Service.DownloadRecords();
            Assert.Equal("Pat Site", other.Next<LocalRecord>("RecordUpserted").Holders);
            Assert.Equal(new[] { 835 }, desk.Service.LoadRecords().Select(x => x.Score));
        }

        [Fact]
        public void AveragesAreVerifiedAgainstTheLeaguesThatCount()
        {
            // Monday ends before the cutoff with 60 games. Short has too few games, and Late ends
            // after the cutoff.
            var averages = Path.Combine(service.WebData, "averages");
            Directory.CreateDirectory(averages);
            File.WriteAllText(Path.Combine(averages, "V100.json"), JsonConvert.SerializeObject(new
            {
                MemberName = "Val Verified",
                Leagues = new object[]
                {
                    new { League = "Monday", EndDate = new DateTime(2026, 6, 30), Games = 60, Average = 185.6 },
                    new { League = "Short", EndDate = new DateTime(2026, 6, 30), Games = 12, Average = 199.0 },
                    new { League = "Late", EndDate = new DateTime(2026, 12, 1), Games = 60, Average = 210.0 },
                },
            }));
            var desk = service.Desk;
            var championship = service.StartNew();
            championship.AverageCutoffDate = new DateTime(2026, 9, 1);
            championship.AverageCutoffGames = 24;
            desk.Service.SaveChampionship(championship);

            // With the championship's cutoff of 1 September and 24 games, only Monday counts, so
            // the best average is 185.6. Entering 185 passes, but 184 fails. The third request
            // sets its own 10 games and 31 December cutoff, so Late counts with 210 and an entry
            // of 200 fails.
            var answers = desk.Service.VerifyAverages(new[]
            {
                new AverageVerification { MemberNumber = "V100", EnteringAverage = 185 },
                new AverageVerification { MemberNumber = "V100", EnteringAverage = 184 },
                new AverageVerification { MemberNumber = "V100", EnteringAverage = 200, MinimumGames = 10, CutoffDate = new DateTime(2026, 12, 31) },
                new AverageVerification { MemberNumber = "NOBODY", EnteringAverage = 150 },
            });

            Assert.Equal("Val Verified", answers[0].MemberName);
            Assert.Equal(3, answers[0].AllAverages.Count);
            Assert.Equal(185.6, answers[0].BestTprAverage);
            // A request with no cutoff date takes the championship's cutoff.
            Assert.Equal(new DateTime(2026, 9, 1), answers[0].CutoffDate);
            Assert.True(answers[0].IsVerified);
            Assert.False(answers[1].IsVerified);
            Assert.Equal(210.0, answers[2].BestTprAverage);
            Assert.False(answers[2].IsVerified);
            // An unknown member gives no name, no averages and no verification, rather than an
            // error.
            Assert.Null(answers[3].MemberName);
            Assert.Empty(answers[3].AllAverages);
            Assert.False(answers[3].IsVerified);
        }
    }
}
