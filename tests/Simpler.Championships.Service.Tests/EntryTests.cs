/*
 * Checks bowlers, entries, results, check-in, lane draw and squads, each test on a fresh
 * championship from StartNew. NewBowler is shared with the other test classes: it saves a minimal
 * bowler and returns the id the service assigns, where 0 means refused. An entry holds its bowlers
 * as series in numbered slots; results are saved as a list of series keyed by entry number and
 * bowler id, and the service totals each series and the entry. Most steps check both the value a
 * call returns and the callback on the listening desk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Simpler.Championships.Service.Transport;
using Xunit;

namespace Simpler.Championships.Service.Tests
{
    [Collection("service")]
    public class EntryTests
    {
        private readonly ServiceFixture service;

        public EntryTests(ServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Division and gender are fixed, so callers vary only surname and average; the result is
        /// the service's new bowler id.
        /// </summary>
        internal static int NewBowler(IChampionshipService service, string surname, int average = 180) =>
            service.SaveBowler(new LocalBowler { Surname = surname, Firstname = "Sam", Average = average, Division = 1, Gender = 1 });

        [Fact]
        public void BowlersAreSavedListedLoadedChangedAndDeleted()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            var id = desk.Service.SaveBowler(new LocalBowler { Surname = "Zed", Firstname = "Amy", Average = 190, Membership = "M1", Email = "amy@example.org", BSB = "123456" });
            Assert.NotEqual(0, id);
            // The pushed bowler carries the same id the save returned.
            Assert.Equal(id, other.Next<LocalBowler>("BowlerUpserted").BowlerId);
            NewBowler(desk.Service, "Adams");

            // The list comes back ordered by surname: Adams was saved second but is listed first.
            Assert.Equal(new[] { "Adams", "Zed" }, desk.Service.ListBowlers().Select(x => x.Surname));
            var loaded = desk.Service.LoadBowler(id);
            Assert.Equal("M1", loaded.Membership);
            Assert.Equal("amy@example.org", loaded.Email);
            Assert.Equal("123456", loaded.BSB);

            loaded.Average = 201;
            // Saving a loaded bowler returns its existing id, so it updates the row rather than
            // adding one.
            Assert.Equal(id, desk.Service.SaveBowler(loaded));
            Assert.Equal(201, desk.Service.LoadBowler(id).Average);

            // Cleared so that Next finds the delete and not the earlier upserts.
            other.Clear();
            desk.Service.DeleteBowler(id);
            Assert.Equal(id, other.Next<int>("BowlerDeleted"));
            // A deleted bowler loads as null.
            Assert.Null(desk.Service.LoadBowler(id));
        }

        [Fact]
        public void ABowlerWithoutSurnameIsNotSaved()
        {
            var desk = service.Desk;
            service.StartNew();
            // Without a surname the save answers 0 and stores nothing, as the empty list below
            // shows.
            Assert.Equal(0, desk.Service.SaveBowler(new LocalBowler { Firstname = "Nobody" }));
            Assert.Empty(desk.Service.ListBowlers());
        }

        [Fact]
        public void AnEntryKeepsOneSeriesPerFilledSlotAndDropsTheRest()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            var first = NewBowler(desk.Service, "One");
            var second = NewBowler(desk.Service, "Two");
            // The series carry only bowler ids; the service fills in each SeriesId and Position.
            var entry = new LocalEntry { Size = 2, Division = 1, Name = "Pair", Bowler1 = new LocalSeries { BowlerId = first }, Bowler2 = new LocalSeries { BowlerId = second } };

            var number = desk.Service.SaveEntry(entry);
            Assert.NotEqual(0, number);
            Assert.Equal(number, other.Next<LocalEntry>("EntryUpserted").EntryNumber);
            var loaded = desk.Service.LoadEntry(number);
            Assert.Equal(new[] { first, second }, new[] { loaded.Bowler1.BowlerId, loaded.Bowler2.BowlerId });
            // Positions follow the slots, 1 for Bowler1 and 2 for Bowler2.
            Assert.Equal(new[] { 1, 2 }, new[] { loaded.Bowler1.Position, loaded.Bowler2.Position });
            Assert.NotEqual(0, loaded.Bowler1.SeriesId);

            // The second series moves into slot 1 and slot 2 is emptied; after saving, the service
            // renumbers it to position 1 and the first bowler's series is gone.
            loaded.Bowler1 = loaded.Bowler2;
            loaded.Bowler2 = null;
            desk.Service.SaveEntry(loaded);
            var changed = desk.Service.LoadEntry(number);
            Assert.Equal(second, changed.Bowler1.BowlerId);
            Assert.Equal(1, changed.Bowler1.Position);
            Assert.Null(changed.Bowler2);
            // Results for the bowler who left the entry are accepted, but must not bring the
            // series back into slot 2.
            Assert.True(desk.Service.SaveResults(new List<LocalSeries> { new LocalSeries { EntryNumber = number, BowlerId = first, Game1 = 100 } }));
            Assert.Null(desk.Service.LoadEntry(number).Bowler2);

            // A null argument lists every entry; passing this entry's own number leaves it out, so
            // that list is empty.
            Assert.Equal(new[] { number }, desk.Service.ListEntries(null).Select(x => x.EntryNumber));
            Assert.Empty(desk.Service.ListEntries(number));

            desk.Service.DeleteEntry(number);
            // The delete pushes the entry number alone.
            Assert.Equal(number, other.Next<int>("EntryDeleted"));
            Assert.Null(desk.Service.LoadEntry(number));
        }

        [Fact]
        public void ResultsTotalEachSeriesAndTheEntry()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            var first = NewBowler(desk.Service, "One");
            var second = NewBowler(desk.Service, "Two");
            // An entry of size 2 saved with no division.
            var number = desk.Service.SaveEntry(new LocalEntry { Size = 2, Bowler1 = new LocalSeries { BowlerId = first }, Bowler2 = new LocalSeries { BowlerId = second } });
            var entry = desk.Service.LoadEntry(number);
            entry.Bowler1.Game1 = 200;
            entry.Bowler1.Game2 = 150;
            entry.Bowler2.Game1 = 170;
            // Cleared so the first ResultUpserted taken is one caused by the SaveResults below.
            other.Clear();

            Assert.True(desk.Service.SaveResults(new List<LocalSeries> { entry.Bowler1, entry.Bowler2 }));
            // The first pushed result is Bowler1's: 200 + 150 = 350, the unset third game adding
            // nothing.
            Assert.Equal(350, other.Next<LocalSeries>("ResultUpserted").Total);
            var saved = desk.Service.LoadEntry(number);
            Assert.Equal(350, saved.Bowler1.Total);
            Assert.Equal(170, saved.Bowler2.Total);
            // The entry total sums the series totals: 350 + 170 = 520.
            Assert.Equal(520, saved.Total);

            // Clearing the only score of a series makes its total null rather than 0, and the
            // entry total falls back to 350.
            saved.Bowler2.Game1 = null;
            Assert.True(desk.Service.SaveResults(new List<LocalSeries> { saved.Bowler2 }));
            var cleared = desk.Service.LoadEntry(number);
            Assert.Null(cleared.Bowler2.Total);
            Assert.Equal(350, cleared.Total);
        }

        [Fact]
        public void ResultsForAnUnknownEntrySaveNothing()
        {
            var desk = service.Desk;
            service.StartNew();
            var bowler = NewBowler(desk.Service, "One");
            var number = desk.Service.SaveEntry(new LocalEntry { Size = 1, Bowler1 = new LocalSeries { BowlerId = bowler } });
            var known = new LocalSeries { EntryNumber = number, BowlerId = bowler, Game1 = 190 };
            // One unknown entry number makes the whole call answer false, and the known series in
            // the same list is not saved either, so its total stays null.
            Assert.False(desk.Service.SaveResults(new List<LocalSeries> { known, new LocalSeries { EntryNumber = 999, BowlerId = bowler, Game1 = 100 } }));
            Assert.Null(desk.Service.LoadEntry(number).Bowler1.Total);
        }

        [Fact]
        public void CheckinAndLaneDrawChangeTheRows()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            var bowler = NewBowler(desk.Service, "One");
            var number = desk.Service.SaveEntry(new LocalEntry { Size = 1, Bowler1 = new LocalSeries { BowlerId = bowler } });
            var series = desk.Service.LoadEntry(number).Bowler1.SeriesId;
            other.Clear();

            // A series id of 0 leaves the service to find the series from bowler and entry; the
            // callback carries the id it resolved.
            desk.Service.SaveCheckin(0, true, bowler, number, 1);
            var checkin = other.Next<CheckinUpsert>("CheckinUpserted");
            Assert.Equal(new[] { series, number, bowler }, new[] { checkin.SeriesId, checkin.EntryNumber, checkin.BowlerId });
            Assert.True(desk.Service.LoadEntry(number).Bowler1.IsCheckedIn);
            // The second call names the series directly and unchecks it.
            desk.Service.SaveCheckin(series, false, bowler, number, 1);
            Assert.False(desk.Service.LoadEntry(number).Bowler1.IsCheckedIn);

            // One draw is saved; the callback carries the whole list, and the entry then reports
            // lane 7.
            desk.Service.SaveLaneDraw(new[] { new LaneDraw { EntryNumber = number, Lane = 7 } });
            Assert.Equal(7, other.Next<IEnumerable<LaneDraw>>("LaneDrawUpserted").Single().Lane);
            Assert.Equal(7, desk.Service.LoadEntry(number).Lane);
        }

        [Fact]
        public void ASquadIsSavedListedAndLoaded()
        {
            var desk = service.Desk;
            var other = service.Other;
            service.StartNew();
            var squad = new SquadDefinition { Guid = Guid.NewGuid(), Start = new DateTime(2027, 1, 9, 13, 0, 0), LeftLane = 1, RightLane = 12, MaxPerPair = 6, AllowSingles = true, SquadCostOverride = 30m };
            Assert.True(desk.Service.SaveSquad(squad));
            Assert.Equal(squad.Guid, other.Next<SquadDefinition>("SquadUpserted").Guid);
            // A squad saved without a guid is still accepted.
            var early = new SquadDefinition { Start = new DateTime(2027, 1, 9, 9, 0, 0), LeftLane = 1, RightLane = 4, MaxPerPair = 4 };
            Assert.True(desk.Service.SaveSquad(early));

            var listed = desk.Service.ListSquads();
            // Squads list by start time: the early one, saved second, comes first, told apart by
            // right lane 4 against 12.
            Assert.Equal(new[] { 4, 12 }, listed.Select(x => x.RightLane));
            var loaded = desk.Service.LoadSquad(squad.Guid);
            Assert.Equal(30m, loaded.SquadCostOverride);
            Assert.True(loaded.AllowSingles);
            Assert.Equal(squad.Start, loaded.Start);
            // An unknown guid loads as null.
            Assert.Null(desk.Service.LoadSquad(Guid.NewGuid()));
        }
    }
}
