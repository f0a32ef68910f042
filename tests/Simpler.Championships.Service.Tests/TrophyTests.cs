/*
 * Checks trophy events, divisions and qualifiers on a fresh championship each test, with the
 * arithmetic behind the expected values traced in comments. Bowled saves a bowler, a one-bowler
 * entry and its game scores, and returns the series so the test has the bowler id and entry
 * number. NewEvent and NewDivision take the assigned ids from the calling desk's callbacks, since
 * the save calls return none. Scratch and handicap come from ReCheckAllQualifying, run per
 * division after qualifiers are saved; the deletion test follows what each delete removes or
 * unlinks.
 */
using System.Collections.Generic;
using System.Linq;
using Simpler.Championships.Service.Transport;
using Xunit;

namespace Simpler.Championships.Service.Tests
{
    [Collection("service")]
    public class TrophyTests
    {
        private readonly ServiceFixture service;

        public TrophyTests(ServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>A bowler with an entry of one whose games are given, saved through the service.</summary>
        private static LocalSeries Bowled(IChampionshipService service, string surname, int average, params int?[] games)
        {
            // The average given here is what the handicap rule later reads.
            var bowler = EntryTests.NewBowler(service, surname, average);
            var number = service.SaveEntry(new LocalEntry { Size = 1, Bowler1 = new LocalSeries { BowlerId = bowler } });
            // Exactly three games are read by index, so callers pass three values; null stands for
            // a game not bowled.
            var series = new LocalSeries { EntryNumber = number, BowlerId = bowler, Game1 = games[0], Game2 = games[1], Game3 = games[2] };
            Assert.True(service.SaveResults(new List<LocalSeries> { series }));
            return series;
        }

        private static int NewEvent(Desk desk)
        {
            desk.Service.SaveTrophyEvent(new LocalTrophyEvent { Name = "Masters", Letter = "M" });
            // The event id is known only from the callback on the calling desk.
            return desk.Next<LocalTrophyEvent>("TrophyEventUpserted").EventId;
        }

        private static int NewDivision(Desk desk, int eventId, int? percentage, int? threshold)
        {
            // QualifyingCount and Cut are fixed; only the handicap percentage and threshold vary,
            // and a null percentage gives no handicap.
            desk.Service.SaveTrophyDivision(new LocalTrophyDivision { EventId = eventId, Name = "Handicap", HcpPct = percentage, HcpThreshold = threshold, QualifyingCount = 1, Cut = 8 });
            return desk.Next<LocalTrophyDivision>("TrophyDivisionUpserted").DivisionId;
        }

        [Fact]
        public void QualifiersAreSavedListedAndRecheckedByTheHandicapRule()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            var eventId = NewEvent(desk);
            // 80 percent of the gap below a 220 threshold.
            var divisionId = NewDivision(desk, eventId, 80, 220);
            Assert.Equal("M", desk.Service.ListTrophyEvents().Single().Letter);
            Assert.Equal(220, desk.Service.ListTrophyEventDivisions().Single().HcpThreshold);

            // Low averages 180 and bowls two games; High averages 230, above the threshold.
            var low = Bowled(desk.Service, "Low", 180, 200, 210, null);
            var high = Bowled(desk.Service, "High", 230, 250, 240, 230);
            other.Clear();
            desk.Service.SaveTrophyQualifiers(new List<LocalQualifier>
            {
                new LocalQualifier { DivisionId = divisionId, BowlerId = low.BowlerId, EntryNumber = low.EntryNumber },
                new LocalQualifier { DivisionId = divisionId, BowlerId = high.BowlerId, EntryNumber = high.EntryNumber },
            });
            // The first pushed qualifier is Low's, whose best game is the higher of 200 and 210.
            Assert.Equal(210, other.Next<LocalQualifier>("TrophyQualifierUpserted").BestGame);

            // Scratch and handicap are filled only by this recheck.
            desk.Service.ReCheckAllQualifying(divisionId);
            // Low was saved first, so its lower bowler id puts it first; Low scratch 200 + 210 =
            // 410, plus 2 × 32 = 474; High 250 + 240 + 230 = 720 both ways.
            var listed = desk.Service.ListTrophyQualifiers(eventId).OrderBy(x => x.BowlerId).ToList();
            // 80% of (220 - 180) = 32 a game, over the two games bowled.
            Assert.Equal(new int?[] { 410, 474 }, new[] { listed[0].Scratch, listed[0].Handicap });
            // An average above the threshold gives no handicap.
            Assert.Equal(new int?[] { 720, 720 }, new[] { listed[1].Scratch, listed[1].Handicap });
            // High's best game is the largest of 250, 240 and 230.
            Assert.Equal(250, listed[1].BestGame);
        }

        [Fact]
        public void ABowlerWhoAlsoAutoQualifiesInATwoSquadDivisionKeepsTheBestGameOfTheEntry()
        {
            var desk = service.Desk;
            service.StartNew();
            var eventId = NewEvent(desk);
            // No handicap fields, and two qualifying squads.
            desk.Service.SaveTrophyDivision(new LocalTrophyDivision { EventId = eventId, Name = "Open", QualifyingCount = 2 });
            var divisionId = desk.Next<LocalTrophyDivision>("TrophyDivisionUpserted").DivisionId;
            var bowled = Bowled(desk.Service, "Auto", 190, 200, 230, 190);
            // The same bowler qualifies twice: once through the entry and once as an
            // auto-qualifier with no entry.
            desk.Service.SaveTrophyQualifiers(new List<LocalQualifier>
            {
                new LocalQualifier { DivisionId = divisionId, BowlerId = bowled.BowlerId, EntryNumber = bowled.EntryNumber },
                new LocalQualifier { DivisionId = divisionId, BowlerId = bowled.BowlerId, AutoQualify = 1 },
            });
            var listed = desk.Service.ListTrophyQualifiers(eventId);
            // The entry's row must keep 230, the best of 200, 230 and 190, despite the
            // auto-qualifier row for the same bowler.
            Assert.Equal(230, listed.Single(x => x.EntryNumber == bowled.EntryNumber).BestGame);
        }

        [Fact]
        public void ADivisionWithoutHandicapGivesScratchAndAnEntryQualifierSumsItsBowlers()
        {
            var desk = service.Desk;
            service.StartNew();
            var eventId = NewEvent(desk);
            // One division without handicap and one at 50 percent below 400, checked against the
            // pair's combined average.
            var scratchOnly = NewDivision(desk, eventId, null, 220);
            var teams = NewDivision(desk, eventId, 50, 400);
            var first = EntryTests.NewBowler(desk.Service, "One", 170);
            var second = EntryTests.NewBowler(desk.Service, "Two", 160);
            var number = desk.Service.SaveEntry(new LocalEntry { Size = 2, Bowler1 = new LocalSeries { BowlerId = first }, Bowler2 = new LocalSeries { BowlerId = second } });
            // First bowler 180 + 170 + 160 = 510; second 150 + 140 = 290 over two games.
            Assert.True(desk.Service.SaveResults(new List<LocalSeries>
            {
                new LocalSeries { EntryNumber = number, BowlerId = first, Game1 = 180, Game2 = 170, Game3 = 160 },
                new LocalSeries { EntryNumber = number, BowlerId = second, Game1 = 150, Game2 = 140 },
            }));
            // A qualifier with bowler id 0 stands for the whole entry rather than one of its
            // bowlers.
            desk.Service.SaveTrophyQualifiers(new List<LocalQualifier>
            {
                new LocalQualifier { DivisionId = scratchOnly, BowlerId = first, EntryNumber = number },
                new LocalQualifier { DivisionId = teams, BowlerId = 0, EntryNumber = number },
            });

            desk.Service.ReCheckAllQualifying(scratchOnly);
            desk.Service.ReCheckAllQualifying(teams);
            var listed = desk.Service.ListTrophyQualifiers(eventId);
            var single = listed.Single(x => x.DivisionId == scratchOnly);
            // With no percentage, handicap equals scratch: 510.
            Assert.Equal(new int?[] { 510, 510 }, new[] { single.Scratch, single.Handicap });
            // 50% of (400 - (170 + 160)) = 35 a game, over the three games with a score.
            var team = listed.Single(x => x.DivisionId == teams);
            // Scratch 510 + 290 = 800; handicap adds 3 × 35 = 105, giving 905.
            Assert.Equal(new int?[] { 800, 905 }, new[] { team.Scratch, team.Handicap });
        }

        [Fact]
        public void DeletingQualifiersDivisionsAndEventsRemovesWhatHangsOnThem()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            var eventId = NewEvent(desk);
            // Two divisions without handicap: one to keep, one to delete.
            var kept = NewDivision(desk, eventId, null, null);
            var dropped = NewDivision(desk, eventId, null, null);
            var a = Bowled(desk.Service, "A", 150, 150, 150, 150);
            var b = Bowled(desk.Service, "B", 150, 160, 160, 160);
            desk.Service.SaveTrophyQualifier(new LocalQualifier { DivisionId = kept, BowlerId = a.BowlerId, EntryNumber = a.EntryNumber });
            desk.Service.SaveTrophyQualifier(new LocalQualifier { DivisionId = kept, BowlerId = b.BowlerId, EntryNumber = b.EntryNumber });
            desk.Service.SaveTrophyQualifier(new LocalQualifier { DivisionId = dropped, BowlerId = b.BowlerId, EntryNumber = b.EntryNumber });
            var qualifiers = desk.Service.ListTrophyQualifiers(eventId);
            var paid = qualifiers.First(x => x.BowlerId == a.BowlerId);
            // The payment is tied to a qualifier instead of a series.
            desk.Service.SavePayment(new LocalPayment { BowlerId = a.BowlerId, Amount = 10, TrophyQualifierId = paid.QualifierId });
            Assert.Equal(paid.QualifierId, desk.Service.ListPayments().Single().TrophyQualifierId);
            other.Clear();

            // Deleting the qualifier pushes its id and clears the payment's link while keeping the
            // payment.
            desk.Service.DeleteTrophyQualifier(paid);
            Assert.Equal(paid.QualifierId, other.Next<int>("TrophyQualifierDeleted"));
            Assert.Null(desk.Service.ListPayments().Single().TrophyQualifierId);

            // Deleting a division removes the qualifiers in it, leaving only the kept division's
            // one.
            desk.Service.DeleteTrophyDivision(dropped);
            Assert.Equal(dropped, other.Next<int>("TrophyDivisionDeleted"));
            Assert.Equal(new[] { kept }, desk.Service.ListTrophyQualifiers(eventId).Select(x => x.DivisionId));

            // Deleting the entry keeps its qualifier but clears the entry number on it.
            desk.Service.DeleteEntry(b.EntryNumber);
            Assert.Null(desk.Service.ListTrophyQualifiers(eventId).Single().EntryNumber);

            // Deleting the event removes its divisions and remaining qualifiers too.
            desk.Service.DeleteTrophyEvent(eventId);
            Assert.Equal(eventId, other.Next<int>("TrophyEventDeleted"));
            Assert.Empty(desk.Service.ListTrophyEvents());
            Assert.Empty(desk.Service.ListTrophyEventDivisions());
            Assert.Empty(desk.Service.ListTrophyQualifiers(eventId));
        }
    }
}
