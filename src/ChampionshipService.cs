/*
 * Runs a duplex WCF service over a set of championship database files (.sdf) kept in a configured
 * data folder. LoadChampionship records one file name in the static loadedFile, and from then on
 * the per-championship operations of any session call Open, which fails with a fault until a file
 * has been loaded. A write opens its own ChampionshipDb, submits its changes, reads back what was
 * stored and hands it to Push. Push sends that copy to the callback channel of each desk that
 * called Subscribe. Guard turns failures into faults, while Attempt turns them into the false or 0
 * that the contract returns. The web site region builds snapshots and requests for WebApiClient
 * from the same data.
 */
using System;
using System.Collections.Generic;
using ConfigurationManager = System.Configuration.ConfigurationManager;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using System.ServiceModel;
using Simpler.Championships.Service.BaseData;
using Simpler.Championships.Service.ComScoreIntegration;
using Simpler.Championships.Service.Transport;
using Simpler.Championships.Service.Transport.Assembler;
using Simpler.Championships.Service.Transport.WebApi;
using Simpler.Championships.Service.RemoteData;
using Simpler.Tenpin.Integration;

namespace Simpler.Championships.Service
{
    /// <summary>
    /// The service every desk connects to. All desks share the championship loaded last, and each
    /// change is pushed to every subscribed desk through its callback channel.
    /// </summary>
    public class ChampionshipService : IChampionshipService
    {
        /// <summary>
        /// Static and shared by all sessions; the failures that Guard, Attempt, Push and
        /// ListChampionships catch are written here.
        /// </summary>
        public static readonly Logger Logger = new Logger();

        /// <summary>
        /// Held only while Subscribers is copied or changed, never while a callback runs, so a slow
        /// desk cannot block Subscribe or other pushes from taking the lock.
        /// </summary>
        private static readonly object Sync = new object();
        /// <summary>
        /// At most one entry per callback channel, because Subscribe removes any entry with the
        /// same channel before it adds the new one.
        /// </summary>
        private static readonly List<Subscriber> Subscribers = new List<Subscriber>();
        /// <summary>
        /// The file name relative to DataFolder, null until the first successful LoadChampionship.
        /// It is static, so a load by one desk switches the championship for all sessions, and
        /// volatile, so readers on other threads see the latest name without taking a lock.
        /// </summary>
        private static volatile string loadedFile;

        /// <summary>
        /// Machine and User are only used in log lines; Push and Subscribe match entries by
        /// Callback or by object reference.
        /// </summary>
        private class Subscriber
        {
            public IChampionshipCallback Callback;
            public string Machine;
            public string User;
        }

        /// <summary>
        /// Read again on each access, so a change to the "DataFolder" setting applies to the next
        /// call. A relative setting resolves against the service's base directory.
        /// </summary>
        internal static string DataFolder => Folder("DataFolder");

        /// <summary>
        /// Path.Combine returns the setting unchanged when it is an absolute path, and throws when
        /// the setting is missing, because AppSettings then yields null.
        /// </summary>
        private static string Folder(string setting) =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings[setting]);

        #region Plumbing

        /// <summary>Opens the loaded championship, or answers the desk that none is loaded.</summary>
        private static ChampionshipDb Open()
        {
            // Copied once so that the null check and the path below use the same name even if
            // another desk loads a different file at the same moment.
            var file = loadedFile;
            // A FaultException passes through the rethrow in Guard and Attempt, so the desk gets
            // this message rather than a generic false or 0.
            if (file == null) throw new FaultException("No championship is loaded.");
            // A new context on each call; callers own it and dispose of it through using.
            return new ChampionshipDb(Path.Combine(DataFolder, file));
        }

        private static void Push(Action<IChampionshipCallback> send)
        {
            Subscriber[] subscribers;
            // Taking a snapshot lets callbacks run outside the lock, and lets the catch below
            // remove entries without breaking the loop.
            lock (Sync) subscribers = Subscribers.ToArray();
            foreach (var subscriber in subscribers)
            {
                try
                {
                    // Callbacks run one after another on the calling thread, so a slow desk delays
                    // the desks after it and the return of the operation that pushed.
                    send(subscriber.Callback);
                }
                catch (Exception e)
                {
                    // Any exception from a callback drops that desk, which receives nothing more
                    // until it calls Subscribe again.
                    Logger.Error($"Dropping the desk {subscriber.Machine} ({subscriber.User}): {e.Message}");
                    // Remove matches this exact Subscriber object, so if the desk has already
                    // re-subscribed, its newer entry stays in the list.
                    lock (Sync) Subscribers.Remove(subscriber);
                }
            }
        }

        /// <summary>Runs an operation; a failure is logged and answered with a fault that leaves the session open.</summary>
        private static T Guard<T>(Func<T> work)
        {
            // Faults thrown on purpose, such as the one from Open, are rethrown as they are. Any
            // other exception is logged and rethrown as a FaultException carrying only its
            // message, which WCF sends as a fault without faulting the channel.
            try
            {
                return work();
            }
            catch (FaultException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                throw new FaultException(e.Message);
            }
        }

        /// <summary>
        /// Adapts a void operation to the Func overload; the 0 is discarded.
        /// </summary>
        private static void Guard(Action work) => Guard(() =>
        {
            work();
            return 0;
        });

        /// <summary>Runs an operation whose contract answers a failure with a value (false, 0).</summary>
        private static T Attempt<T>(Func<T> work, T failed)
        {
            // Unlike Guard, an unexpected exception is logged and becomes the failed value (false
            // or 0). A FaultException, such as "No championship is loaded." from Open, still
            // reaches the desk as a fault.
            try
            {
                return work();
            }
            catch (FaultException)
            {
                throw;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return failed;
            }
        }

        #endregion

        #region Session

        /// <summary>
        /// The callback channel of the calling session is registered; Machine and User only label
        /// log lines.
        /// </summary>
        public void Subscribe(string machine, string user)
        {
            // Works only inside a duplex session call, where the operation context carries a
            // callback channel.
            var callback = OperationContext.Current.GetCallbackChannel<IChampionshipCallback>();
            lock (Sync)
            {
                // Re-subscribing on the same channel replaces the old entry, so a desk that calls
                // Subscribe twice still gets one push per change.
                Subscribers.RemoveAll(x => x.Callback == callback);
                Subscribers.Add(new Subscriber { Callback = callback, Machine = machine, User = user });
            }
            Logger.Information($"Subscribed the desk {machine} ({user})");
        }

        /// <summary>
        /// Touches neither the database nor the shared state; it returns the server's local clock.
        /// </summary>
        public DateTime Heartbeat() => DateTime.Now;

        #endregion

        #region Championships

        /// <summary>
        /// Lists the championship files without loading any of them, so loadedFile is left
        /// unchanged.
        /// </summary>
        public List<ChampionshipBase> ListChampionships() => Guard(() =>
        {
            var rv = new List<ChampionshipBase>();
            // A missing data folder gives an empty list rather than a fault.
            if (!Directory.Exists(DataFolder)) return rv;

            // Sorted by full path; all files share one folder, so this is the order of their file
            // names.
            foreach (var path in Directory.GetFiles(DataFolder, "*.sdf").OrderBy(x => x))
            {
                // Each file is read in its own try, so a damaged file, or one without a
                // configuration row, is logged and skipped while the others are still listed.
                try
                {
                    using (var db = new ChampionshipDb(path))
                    {
                        // First throws when the Configuration table is empty, which the catch
                        // below logs as an unreadable file.
                        var c = db.Configuration.First();
                        rv.Add(new ChampionshipBase { Title = c.Title, Start = c.StartDate, DataFile = Path.GetFileName(path) });
                    }
                }
                catch (Exception e)
                {
                    Logger.Error("Unable to read the championship " + path);
                    Logger.Error(e);
                }
            }
            return rv;
        });

        /// <summary>
        /// Builds the desk's view from the first configuration row together with the whole Grading
        /// and GradeOverrides tables of that file.
        /// </summary>
        private static LocalChampionship ReadChampionship(ChampionshipDb db, string file) =>
            db.Configuration.First().ToLocalChampionship(file, db.Grading.ToList(), db.GradeOverrides.ToList());

        /// <summary>
        /// Returns null without changing loadedFile when the file does not exist.
        /// </summary>
        public LocalChampionship LoadChampionship(string file) => Guard(() =>
        {
            var path = Path.Combine(DataFolder, file);
            if (!File.Exists(path)) return null;

            using (var db = new ChampionshipDb(path))
            {
                var rv = ReadChampionship(db, file);
                // Set only after ReadChampionship has succeeded, so a file that throws while being
                // read does not become the loaded championship. Other desks are not told about the
                // switch.
                loadedFile = file;
                return rv;
            }
        });

        /// <summary>
        /// Writes to championship.DataFile whether or not that file is the loaded one, creating the
        /// file when it is absent. loadedFile is not changed.
        /// </summary>
        public bool SaveChampionship(LocalChampionship championship) => Attempt(() =>
        {
            Directory.CreateDirectory(DataFolder);
            var path = Path.Combine(DataFolder, championship.DataFile);
            using (var db = new ChampionshipDb(path))
            {
                // When the file is new, CreateDatabase builds the schema and the seed rows below
                // are added to it.
                if (!File.Exists(path))
                {
                    db.CreateDatabase();
                    var blank = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BaseData", "blankchampionship.sql"));
                    // Lines are split on '\n' and only those that start with "INSERT" are run, so
                    // each seed statement has to fit on one line. Other lines in the script are
                    // skipped, since CreateDatabase has already made the tables.
                    foreach (var line in blank.Split('\n').Where(x => x.StartsWith("INSERT"))) db.ExecuteCommand(line);
                }

                // The row is matched on ChampionshipGuid. SingleOrDefault throws when two rows
                // share the guid, and Attempt then returns false.
                var c = db.Configuration.SingleOrDefault(x => x.ChampionshipGuid == championship.ChampionshipGuid);
                if (c == null)
                {
                    // An empty guid means the championship has never been saved, so it gets a new
                    // one. The desk learns that guid from the pushed copy, because the method
                    // returns only true or false.
                    c = new Configuration { ChampionshipGuid = championship.ChampionshipGuid == Guid.Empty ? Guid.NewGuid() : championship.ChampionshipGuid };
                    db.Configuration.InsertOnSubmit(c);
                }
                c.Accreditation = championship.Accreditation;
                c.DirectorContact = championship.Contact;
                c.AllEventsCost = championship.CostAllEvents;
                c.SquadCost = championship.CostSquad;
                c.DirectorName = championship.Director;
                c.AllEventsPrizeComponent = championship.PrizeAllEvents;
                c.SquadPrizeComponent = championship.PrizeSquad;
                c.StartDate = championship.StartDate;
                c.Title = championship.Title;
                c.Lineage = championship.Lineage;
                c.Expenses = championship.TournamentExpense;
                c.Organisation = championship.Organisation;
                c.AEMode = championship.AEMode;
                c.VenueName = championship.Venue;
                c.Slug = championship.Slug;
                c.ComScoreCode = championship.ComScoreCode;
                // Stored as a plain int; WebTarget(c) casts it back and uses 3 when the column is
                // null.
                c.WebTarget = (int)championship.WebTarget;
                c.IsAllEventsAllDivisions = championship.IsAllEventsAllDivisions;
                c.IsJnrAdultMixed = championship.IsJuniorInAdultMixed;
                c.IsSnrAdultMixed = championship.IsSeniorInAdultMixed;
                c.AllEventsRatio = championship.AERatio;
                c.AvgCutoffDate = championship.AverageCutoffDate;
                c.AvgCutoffGames = championship.AverageCutoffGames;
                // Server local time, stamped on each save.
                c.LastLocalModStamp = DateTime.Now;
                // The configuration is committed on its own, before gradings and overrides are
                // touched.
                db.SubmitChanges();

                // Gradings and overrides are replaced as a whole: all existing rows are deleted
                // and submitted before the caller's rows are inserted. A null list leaves that
                // table empty.
                db.Grading.DeleteAllOnSubmit(db.Grading);
                db.GradeOverrides.DeleteAllOnSubmit(db.GradeOverrides);
                db.SubmitChanges();
                db.Grading.InsertAllOnSubmit(championship.Gradings ?? new List<Grading>());
                db.GradeOverrides.InsertAllOnSubmit(championship.Overrides ?? new List<GradeOverride>());
                db.SubmitChanges();

                // Read back from the database, so the pushed copy carries stored values such as a
                // newly made guid and LastLocalModStamp. It goes to all subscribers, including the
                // desk that saved.
                var saved = ReadChampionship(db, championship.DataFile);
                Push(x => x.ChampionshipUpserted(saved));
                return true;
            }
        }, false);

        /// <summary>
        /// Changes only the first configuration row of the loaded file; the value is not checked
        /// against TargetEnvironment here.
        /// </summary>
        public void SetWebTarget(int newTarget) => Guard(() =>
        {
            using (var db = Open())
            {
                db.Configuration.First().WebTarget = newTarget;
                db.SubmitChanges();
                var saved = ReadChampionship(db, loadedFile);
                Push(x => x.ChampionshipUpserted(saved));
            }
        });

        public List<PayoutDistribution> ListPayoutDistributions() => Guard(() =>
        {
            // ToList runs the ordered query (fewest Places first) before the rows are mapped in
            // memory.
            using (var db = Open()) return db.PrizeDistributions.OrderBy(x => x.Places).ToList().ToPayoutDistributionList();
        });

        #endregion

        #region Bowlers

        public List<LocalBowler> ListBowlers() => Guard(() =>
        {
            // Sorted by surname and then by first name.
            using (var db = Open()) return db.Bowler.OrderBy(x => x.Surname).ThenBy(x => x.Firstname).ToLocalBowlerList();
        });

        public LocalBowler LoadBowler(int bowlerId) => Guard(() =>
        {
            // Null when no bowler has that id.
            using (var db = Open()) return db.Bowler.SingleOrDefault(x => x.BowlerId == bowlerId)?.ToLocalBowler();
        });

        /// <summary>
        /// Returns the saved bowler's id, or 0 on failure. A BowlerId of 0 creates a bowler, and a
        /// non-zero id that matches no row makes Single throw, so the result is also 0.
        /// </summary>
        public int SaveBowler(LocalBowler bowler) => Attempt(() =>
        {
            using (var db = Open())
            {
                var row = bowler.BowlerId == 0 ? new Bowler() : db.Bowler.Single(x => x.BowlerId == bowler.BowlerId);
                if (bowler.BowlerId == 0) db.Bowler.InsertOnSubmit(row);
                row.Average = bowler.Average;
                row.MemberNumber = bowler.Membership;
                row.AttendedYears = bowler.Attendance;
                row.CardData = bowler.CardData;
                row.Firstname = bowler.Firstname;
                row.Surname = bowler.Surname;
                row.Division = bowler.Division;
                row.Gender = bowler.Gender;
                row.ContactPhone = bowler.Contact;
                row.EmailAddress = bowler.Email;
                row.Zone = bowler.Zone;
                row.PayoutBSB = bowler.BSB;
                row.PayoutAccount = bowler.Account;
                row.TprIsVerified = bowler.IsTprVerified;
                row.TprAverage = bowler.TprAverage;
                row.TprLeagueData = bowler.TprLeagueText;
                row.TprVariance = bowler.TprVariance;
                // BowlerId is read after SubmitChanges, so for a new row the key set during the
                // submit is what gets pushed and returned.
                db.SubmitChanges();

                var saved = row.ToLocalBowler();
                Push(x => x.BowlerUpserted(saved));
                return row.BowlerId;
            }
        }, 0);

        /// <summary>
        /// An unknown id is a silent no-op with no push. Group memberships are removed with the
        /// bowler; other tables that hold the id are left as they are.
        /// </summary>
        public void DeleteBowler(int id) => Guard(() =>
        {
            using (var db = Open())
            {
                var row = db.Bowler.SingleOrDefault(x => x.BowlerId == id);
                if (row == null) return;
                db.BowlerGroups.DeleteAllOnSubmit(db.BowlerGroups.Where(x => x.BowlerId == id));
                db.Bowler.DeleteOnSubmit(row);
                db.SubmitChanges();
                Push(x => x.BowlerDeleted(id));
            }
        });

        #endregion

        #region Entries, squads, results

        public LocalEntry LoadEntry(int number) => Guard(() =>
        {
            // Null when no entry has that number.
            using (var db = Open()) return db.Entry.SingleOrDefault(x => x.EntryNumber == number)?.ToLocalEntry();
        });

        public List<LocalEntry> ListEntries(int? seedPoint) => Guard(() =>
        {
            using (var db = Open())
            {
                // With a seed point only entries numbered above it are returned; for example, 40
                // returns entry 41 onward. Null returns all entries, ordered by number.
                var entries = seedPoint.HasValue ? db.Entry.Where(x => x.EntryNumber > seedPoint.Value) : db.Entry;
                return entries.OrderBy(x => x.EntryNumber).ToList().ToLocalEntryList();
            }
        });

        /// <summary>
        /// Returns the entry number, or 0 on failure; an EntryNumber of 0 creates a new entry. The
        /// six bowler slots are copied as ids, where an empty slot becomes null, and the entry's
        /// Series rows are then brought into line with the slots.
        /// </summary>
        public int SaveEntry(LocalEntry entry) => Attempt(() =>
        {
            using (var db = Open())
            {
                var row = entry.EntryNumber == 0 ? new Entry() : db.Entry.Single(x => x.EntryNumber == entry.EntryNumber);
                if (entry.EntryNumber == 0) db.Entry.InsertOnSubmit(row);
                // Slot order matters: a bowler's index in this array, plus 1, becomes the Position
                // of their series.
                var slots = new[] { entry.Bowler1, entry.Bowler2, entry.Bowler3, entry.Bowler4, entry.Bowler5, entry.Bowler6 };
                row.Division = entry.Division;
                row.Gender = entry.Gender;
                row.Size = entry.Size;
                row.Grade = entry.Grade;
                row.Squad = entry.SquadGuid;
                row.Lane = entry.Lane;
                row.Name = entry.Name;
                row.TotalScore = entry.Total;
                row.Bowler1 = slots[0]?.BowlerId;
                row.Bowler2 = slots[1]?.BowlerId;
                row.Bowler3 = slots[2]?.BowlerId;
                row.Bowler4 = slots[3]?.BowlerId;
                row.Bowler5 = slots[4]?.BowlerId;
                row.Bowler6 = slots[5]?.BowlerId;
                // Submitted first so that a new entry has its EntryNumber before Series rows are
                // made that refer to it.
                db.SubmitChanges();

                // Fetched once before the loop. Rows created inside the loop are not added to this
                // list, so a bowler placed in two slots gets a second new series.
                var series = db.Series.Where(x => x.EntryNumber == row.EntryNumber).ToList();
                for (var i = 0; i < slots.Length; i++)
                {
                    if (slots[i] == null) continue;
                    var s = series.FirstOrDefault(x => x.BowlerId == slots[i].BowlerId);
                    if (s == null)
                    {
                        s = new Series { EntryNumber = row.EntryNumber, BowlerId = slots[i].BowlerId };
                        db.Series.InsertOnSubmit(s);
                    }
                    // Position is rewritten for existing series too. A bowler moved from slot 2 to
                    // slot 4 keeps their scores and their series now has Position 4.
                    s.Position = i + 1;
                }
                var bowlers = slots.Where(x => x != null).Select(x => x.BowlerId).ToList();
                // Series of bowlers no longer in any slot are deleted along with their scores.
                db.Series.DeleteAllOnSubmit(series.Where(x => !bowlers.Contains(x.BowlerId)));
                db.SubmitChanges();

                // LoadEntry opens a second context and reads the committed entry. It runs under
                // Guard, so a failure there reaches the desk as a fault rather than 0, even though
                // the save has already been committed.
                var saved = LoadEntry(row.EntryNumber);
                Push(x => x.EntryUpserted(saved));
                return row.EntryNumber;
            }
        }, 0);

        /// <summary>
        /// An unknown number is a silent no-op. The entry's series are deleted, but its trophy
        /// qualifiers are only detached (EntryNumber set to null), so their stored scores remain.
        /// </summary>
        public void DeleteEntry(int entryNumber) => Guard(() =>
        {
            using (var db = Open())
            {
                var row = db.Entry.SingleOrDefault(x => x.EntryNumber == entryNumber);
                if (row == null) return;
                db.Series.DeleteAllOnSubmit(db.Series.Where(x => x.EntryNumber == entryNumber));
                foreach (var q in db.TrophyQualifiers.Where(x => x.EntryNumber == entryNumber)) q.EntryNumber = null;
                db.Entry.DeleteOnSubmit(row);
                db.SubmitChanges();
                Push(x => x.EntryDeleted(entryNumber));
            }
        });

        public List<SquadDefinition> ListSquads() => Guard(() =>
        {
            // Ordered by squad start time.
            using (var db = Open()) return db.Squad.OrderBy(x => x.StartDate).ToList().ToSquadDefinitionList();
        });

        public SquadDefinition LoadSquad(Guid squadId) => Guard(() =>
        {
            using (var db = Open()) return db.Squad.SingleOrDefault(x => x.SquadGuid == squadId)?.ToSquadDefinition();
        });

        /// <summary>
        /// The squad is matched by guid, and an empty guid makes a new squad with a new guid. Empty
        /// or default values are stored as null: Guid.Empty venue, default LastWebSync and a cost
        /// override of 0.
        /// </summary>
        public bool SaveSquad(SquadDefinition squad) => Attempt(() =>
        {
            using (var db = Open())
            {
                var row = db.Squad.SingleOrDefault(x => x.SquadGuid == squad.Guid);
                if (row == null)
                {
                    row = new Squad { SquadGuid = squad.Guid == Guid.Empty ? Guid.NewGuid() : squad.Guid };
                    db.Squad.InsertOnSubmit(row);
                }
                row.StartDate = squad.Start;
                row.LeftLane = squad.LeftLane;
                row.RightLane = squad.RightLane;
                row.Venue = squad.Venue == Guid.Empty ? (Guid?)null : squad.Venue;
                row.MaxPerPair = squad.MaxPerPair;
                row.LastWebSync = squad.LastWebSync == default(DateTime) ? (DateTime?)null : squad.LastWebSync;
                // An override of 0 cannot be stored. It becomes null, and ToWebSquad then falls
                // back to the championship's SquadCost.
                row.SquadCostOverride = squad.SquadCostOverride == 0 ? (decimal?)null : squad.SquadCostOverride;
                row.AllowSingles = squad.AllowSingles;
                row.AllowDoubles = squad.AllowDoubles;
                row.AllowTrios = squad.AllowTrios;
                row.AllowFours = squad.AllowFours;
                row.AllowFives = squad.AllowFives;
                row.IsSplitSquad = squad.IsSplitSquad;
                row.IsFreshOil = squad.IsFreshOil;
                db.SubmitChanges();

                var saved = row.ToSquadDefinition();
                Push(x => x.SquadUpserted(saved));
                return true;
            }
        }, false);

        /// <summary>
        /// Saves scores for series found by id or by entry and bowler, creating series where none
        /// exist. It then recomputes each affected entry's TotalScore and pushes each saved series.
        /// </summary>
        public bool SaveResults(List<LocalSeries> scores) => Attempt(() =>
        {
            using (var db = Open())
            {
                var saved = new List<Series>();
                foreach (var result in scores)
                {
                    // A result for an unknown entry returns false before any SubmitChanges, so
                    // none of the results in the list are saved, including earlier ones.
                    if (!db.Entry.Any(x => x.EntryNumber == result.EntryNumber)) return false;
                    var s = FindSeries(db, result.SeriesId, result.EntryNumber, result.BowlerId, result.Position);
                    var games = new[] { result.Game1, result.Game2, result.Game3 };
                    s.Score1 = result.Game1;
                    s.Score2 = result.Game2;
                    s.Score3 = result.Game3;
                    // The games that are null are skipped by Sum. For example, 180, null and 210
                    // give 390, while three nulls leave Total null instead of 0.
                    s.Total = games.Any(x => x.HasValue) ? games.Sum() : null;
                    saved.Add(s);
                }
                // Submitted before the totals below are recomputed, so the queries there include
                // the new scores and any series just created.
                db.SubmitChanges();

                foreach (var number in saved.Select(x => x.EntryNumber).Distinct())
                {
                    // The entry total is recomputed from all of the entry's series, not only those
                    // in this call, and series with a null Total are skipped.
                    db.Entry.Single(x => x.EntryNumber == number).TotalScore = db.Series.Where(x => x.EntryNumber == number).Sum(x => x.Total);
                }
                db.SubmitChanges();

                foreach (var s in saved)
                {
                    var result = s.ToLocalSeries();
                    // One push per saved series.
                    Push(x => x.ResultUpserted(result));
                }
                return true;
            }
        }, false);

        /// <summary>The series of that id, else the bowler's series in the entry, else a new one for the caller to submit.</summary>
        private static Series FindSeries(ChampionshipDb db, int series, int entry, int bowlerid, int position)
        {
            // Looks up by SeriesId when it is non-zero, then by entry and bowler. SingleOrDefault
            // throws when more than one series matches, and the caller's Guard or Attempt deals
            // with it.
            var s = series == 0 ? null : db.Series.SingleOrDefault(x => x.SeriesId == series);
            s = s ?? db.Series.SingleOrDefault(x => x.EntryNumber == entry && x.BowlerId == bowlerid);
            if (s == null)
            {
                // Position is only used when a new series has to be made; an existing series keeps
                // its own Position.
                s = new Series { EntryNumber = entry, BowlerId = bowlerid, Position = position };
                db.Series.InsertOnSubmit(s);
            }
            return s;
        }

        public void SaveCheckin(int series, bool isIn, int bowlerid, int entry, int position) => Guard(() =>
        {
            using (var db = Open())
            {
                // Checking in a bowler with no series creates one, so the pushed SeriesId, read
                // after the submit, can be new.
                var s = FindSeries(db, series, entry, bowlerid, position);
                s.IsCheckedIn = isIn;
                db.SubmitChanges();

                var data = new CheckinUpsert { SeriesId = s.SeriesId, EntryNumber = s.EntryNumber, BowlerId = s.BowlerId, IsIn = isIn };
                Push(x => x.CheckinUpserted(data));
            }
        });

        public void SaveLaneDraw(IEnumerable<LaneDraw> draws) => Guard(() =>
        {
            // Materialised once because the draws are used twice: by the loop and by the push.
            var list = draws.ToList();
            using (var db = Open())
            {
                foreach (var draw in list)
                {
                    var entry = db.Entry.SingleOrDefault(x => x.EntryNumber == draw.EntryNumber);
                    // Draws for unknown entry numbers are skipped, yet the pushed list is the full
                    // input, including those draws.
                    if (entry != null) entry.Lane = draw.Lane;
                }
                db.SubmitChanges();
                Push(x => x.LaneDrawUpserted(list));
            }
        });

        #endregion

        #region Groups, payments, records, backup, lane scoring

        /// <summary>
        /// A GroupId of 0 creates a group; a non-zero id that matches nothing makes Single throw,
        /// which Guard returns as a fault.
        /// </summary>
        public void SaveBowlerManagementGroup(LocalBowlerGroup group) => Guard(() =>
        {
            using (var db = Open())
            {
                var row = group.GroupId == 0 ? new BowlerManagementGroup() : db.BowlerManagementGroups.Single(x => x.GroupId == group.GroupId);
                if (group.GroupId == 0) db.BowlerManagementGroups.InsertOnSubmit(row);
                row.GroupName = group.Name;
                row.IsPayGroup = group.IsPayGroup;
                db.SubmitChanges();

                var saved = row.ToLocalBowlerGroup();
                Push(x => x.BowlerManagementGroupUpserted(saved));
            }
        });

        public List<LocalBowlerGroup> ListBowlerManagementGroups() => Guard(() =>
        {
            using (var db = Open()) return db.BowlerManagementGroups.ToList().ToLocalBowlerGroupList();
        });

        public List<LocalGroupMember> ListGroupMemberships() => Guard(() =>
        {
            using (var db = Open()) return db.BowlerGroups.ToList().ToLocalGroupMemberList();
        });

        /// <summary>
        /// Returns false when the group or the bowler does not exist. An existing membership is not
        /// added again, but it is still pushed and true is returned, so repeated calls are
        /// harmless.
        /// </summary>
        public bool SaveBowlerGroupMembership(LocalGroupMember membership) => Attempt(() =>
        {
            using (var db = Open())
            {
                if (!db.BowlerManagementGroups.Any(x => x.GroupId == membership.GroupId) || !db.Bowler.Any(x => x.BowlerId == membership.BowlerId)) return false;
                if (!db.BowlerGroups.Any(x => x.GroupId == membership.GroupId && x.BowlerId == membership.BowlerId))
                {
                    db.BowlerGroups.InsertOnSubmit(new BowlerGroup { GroupId = membership.GroupId, BowlerId = membership.BowlerId });
                    db.SubmitChanges();
                }
                Push(x => x.BowlerGroupMembershipUpserted(membership));
                return true;
            }
        }, false);

        public bool DeleteBowlerGroupMembership(LocalGroupMember membership) => Attempt(() =>
        {
            using (var db = Open())
            {
                // False when no such membership exists, and nothing is pushed.
                var row = db.BowlerGroups.SingleOrDefault(x => x.GroupId == membership.GroupId && x.BowlerId == membership.BowlerId);
                if (row == null) return false;
                db.BowlerGroups.DeleteOnSubmit(row);
                db.SubmitChanges();
                Push(x => x.BowlerGroupMembershipDeleted(membership));
                return true;
            }
        }, false);

        public List<LocalPayment> ListPayments() => Guard(() =>
        {
            // Ordered by payment time.
            using (var db = Open()) return db.Payments.OrderBy(x => x.TimeStamp).ToList().ToLocalPaymentList();
        });

        /// <summary>
        /// An Id of 0 creates a payment. A null comment is stored as an empty string, and a default
        /// timestamp becomes the server's current time.
        /// </summary>
        public void SavePayment(LocalPayment payment) => Guard(() =>
        {
            using (var db = Open())
            {
                var row = payment.Id == 0 ? new Payment() : db.Payments.Single(x => x.PaymentId == payment.Id);
                if (payment.Id == 0) db.Payments.InsertOnSubmit(row);
                row.Amount = payment.Amount;
                row.BowlerId = payment.BowlerId;
                row.Comment = payment.Comment ?? "";
                row.TimeStamp = payment.TimeStamp == default(DateTime) ? DateTime.Now : payment.TimeStamp;
                db.SubmitChanges();

                // Read after the first submit, so a new payment's key is known before its links
                // are rewritten.
                var id = row.PaymentId;
                // The payment's links are replaced rather than merged: all old series and
                // qualifier links are deleted, then at most one of each is added from SeriesId and
                // TrophyQualifierId.
                db.SeriesPayments.DeleteAllOnSubmit(db.SeriesPayments.Where(x => x.PaymentId == id));
                db.QualifierPayments.DeleteAllOnSubmit(db.QualifierPayments.Where(x => x.PaymentId == id));
                db.SubmitChanges();
                if (payment.SeriesId.HasValue) db.SeriesPayments.InsertOnSubmit(new SeriesPayment { PaymentId = id, SeriesId = payment.SeriesId.Value });
                if (payment.TrophyQualifierId.HasValue) db.QualifierPayments.InsertOnSubmit(new QualifierPayment { PaymentId = id, QualifierId = payment.TrophyQualifierId.Value });
                db.SubmitChanges();

                // A second context reads the payment back from committed data, without the first
                // context's tracked objects, before it is pushed.
                using (var fresh = Open())
                {
                    var saved = fresh.Payments.Single(x => x.PaymentId == id).ToLocalPayment();
                    Push(x => x.PaymentUpserted(saved));
                }
            }
        });

        public List<LocalRecord> LoadRecords() => Guard(() =>
        {
            using (var db = Open()) return db.Records.ToList().ToLocalRecordList();
        });

        public void SaveRecord(LocalRecord record) => Guard(() =>
        {
            using (var db = Open())
            {
                // A RecordId of 0 creates a record; a non-zero id that matches nothing makes
                // Single throw.
                var row = record.RecordId == 0 ? new Record() : db.Records.Single(x => x.RecordId == record.RecordId);
                if (record.RecordId == 0) db.Records.InsertOnSubmit(row);
                CopyRecord(record, row);
                db.SubmitChanges();

                var saved = row.ToLocalRecord();
                Push(x => x.RecordUpserted(saved));
            }
        });

        /// <summary>
        /// Shared by SaveRecord and DownloadRecords, so both copy the same fields from a
        /// LocalRecord.
        /// </summary>
        private static void CopyRecord(LocalRecord record, Record row)
        {
            row.Division = record.DivisionId;
            row.Gender = record.GenderId;
            row.Grade = record.Grade;
            row.Holders = record.Holders;
            row.Score = record.Score;
            row.SetDate = record.SetDate;
            row.Size = record.Size;
        }

        /// <summary>
        /// An unknown id is a silent no-op with no push.
        /// </summary>
        public void DeleteRecord(int recordId) => Guard(() =>
        {
            using (var db = Open())
            {
                var row = db.Records.SingleOrDefault(x => x.RecordId == recordId);
                if (row == null) return;
                db.Records.DeleteOnSubmit(row);
                db.SubmitChanges();
                Push(x => x.RecordDeleted(recordId));
            }
        });

        /// <summary>
        /// Returns false, not a fault, when nothing is loaded, because it reads loadedFile directly
        /// instead of calling Open.
        /// </summary>
        public bool BackupDatabase() => Attempt(() =>
        {
            var file = loadedFile;
            if (file == null) return false;
            var folder = Folder("BackupFolder");
            Directory.CreateDirectory(folder);
            // The file name gets a suffix of the local time in 14 digits, for example
            // "Nationals.sdf" becomes "Nationals-" plus yyyyMMddHHmmss plus ".sdf". File.Copy does
            // not overwrite, so a second backup within the same second throws and Attempt returns
            // false.
            var backup = $"{Path.GetFileNameWithoutExtension(file)}-{DateTime.Now:yyyyMMddHHmmss}.sdf";
            File.Copy(Path.Combine(DataFolder, file), Path.Combine(folder, backup));
            return true;
        }, false);

        public bool ComScoreFullPush(string code) => Attempt(() =>
        {
            using (var db = Open())
            {
                // The code is committed before Integrator.CreateEvent runs, so it stays stored
                // whatever that call returns.
                db.Configuration.First().ComScoreCode = code;
                db.SubmitChanges();
                return Integrator.CreateEvent(code, db);
            }
        }, false);

        #endregion

        #region Trophy events

        public List<LocalTrophyEvent> ListTrophyEvents() => Guard(() =>
        {
            using (var db = Open()) return db.TrophyEvents.ToList().ToLocalTrophyEventList();
        });

        public void SaveTrophyEvent(LocalTrophyEvent trophyEvent) => Guard(() =>
        {
            using (var db = Open())
            {
                // An EventId of 0 creates an event; a non-zero id that matches nothing makes
                // Single throw.
                var row = trophyEvent.EventId == 0 ? new TrophyEvent() : db.TrophyEvents.Single(x => x.EventId == trophyEvent.EventId);
                if (trophyEvent.EventId == 0) db.TrophyEvents.InsertOnSubmit(row);
                row.Name = trophyEvent.Name;
                row.Letter = trophyEvent.Letter;
                db.SubmitChanges();

                var saved = row.ToLocalTrophyEvent();
                Push(x => x.TrophyEventUpserted(saved));
            }
        });

        /// <summary>Deletes qualifiers with their QualifierPayment rows, to be submitted by the caller.</summary>
        private static void DeleteQualifiers(ChampionshipDb db, IQueryable<TrophyQualifier> qualifiers)
        {
            // Payment links go together with their qualifiers. Both deletes are only queued, and
            // the caller submits them in one SubmitChanges.
            db.QualifierPayments.DeleteAllOnSubmit(db.QualifierPayments.Where(x => qualifiers.Any(q => q.QualifierId == x.QualifierId)));
            db.TrophyQualifiers.DeleteAllOnSubmit(qualifiers);
        }

        public void DeleteTrophyEvent(int eventId) => Guard(() =>
        {
            using (var db = Open())
            {
                var row = db.TrophyEvents.SingleOrDefault(x => x.EventId == eventId);
                if (row == null) return;
                // Qualifiers of the event's divisions go first, then the divisions, then the
                // event, all in one submit. An unknown event id is a silent no-op.
                var divisions = db.TrophyEventDivisions.Where(x => x.EventId == eventId);
                DeleteQualifiers(db, db.TrophyQualifiers.Where(x => divisions.Any(d => d.DivisionId == x.DivisionId)));
                db.TrophyEventDivisions.DeleteAllOnSubmit(divisions);
                db.TrophyEvents.DeleteOnSubmit(row);
                db.SubmitChanges();
                Push(x => x.TrophyEventDeleted(eventId));
            }
        });

        public List<LocalTrophyDivision> ListTrophyEventDivisions() => Guard(() =>
        {
            using (var db = Open()) return db.TrophyEventDivisions.ToList().ToLocalTrophyDivisionList();
        });

        public void SaveTrophyDivision(LocalTrophyDivision trophyDivision) => Guard(() =>
        {
            using (var db = Open())
            {
                var d = trophyDivision;
                // A DivisionId of 0 creates a division; a non-zero id that matches nothing makes
                // Single throw.
                var row = d.DivisionId == 0 ? new TrophyEventDivision() : db.TrophyEventDivisions.Single(x => x.DivisionId == d.DivisionId);
                if (d.DivisionId == 0) db.TrophyEventDivisions.InsertOnSubmit(row);
                row.CutNumber = d.Cut;
                row.EventId = d.EventId;
                row.Gender = d.Gender;
                row.HandicapPercentage = d.HcpPct;
                row.HandicapThreshold = d.HcpThreshold;
                row.AverageLimit = d.MaxAvg;
                row.Name = d.Name;
                row.Sponsorship = d.Sponsorship;
                row.IsThirdEqual = d.IsThirdEqual;
                row.QualifyingFee = d.QualifyingFee;
                row.PrizeThirdPercentage = d.PrizeThirdPct;
                row.PrizeSecondPercentage = d.PrizeSecondPct;
                row.PrizeFirstPercentage = d.PrizeFirstPct;
                row.FinalsFund = d.FinalsFund;
                row.QualifyingSquads = d.QualifyingCount;
                row.FinalsFee = d.FinalsFee;
                row.FinalsCheckin = d.FinalsCheckin;
                row.UseEntries = d.UseEntries;
                db.SubmitChanges();

                var saved = row.ToLocalTrophyDivision();
                Push(x => x.TrophyDivisionUpserted(saved));
            }
        });

        public void DeleteTrophyDivision(int divisionId) => Guard(() =>
        {
            using (var db = Open())
            {
                // An unknown id is a silent no-op; otherwise its qualifiers and their payment
                // links are deleted with it.
                var row = db.TrophyEventDivisions.SingleOrDefault(x => x.DivisionId == divisionId);
                if (row == null) return;
                DeleteQualifiers(db, db.TrophyQualifiers.Where(x => x.DivisionId == divisionId));
                db.TrophyEventDivisions.DeleteOnSubmit(row);
                db.SubmitChanges();
                Push(x => x.TrophyDivisionDeleted(divisionId));
            }
        });

        public List<LocalQualifier> ListTrophyQualifiers(int trophyEventId) => Guard(() =>
        {
            // Qualifiers are tied to an event only through their division's EventId.
            using (var db = Open()) return db.TrophyQualifiers.Where(x => x.TrophyEventDivision.EventId == trophyEventId).ToList().ToLocalQualifierList();
        });

        /// <summary>
        /// A single qualifier goes through the list version, so it is pushed the same way.
        /// </summary>
        public void SaveTrophyQualifier(LocalQualifier qualifier) => SaveTrophyQualifiers(new List<LocalQualifier> { qualifier });

        /// <summary>
        /// All rows are submitted together. One unknown non-zero QualifierId makes Single throw
        /// before the submit, so none of them are saved.
        /// </summary>
        public void SaveTrophyQualifiers(List<LocalQualifier> qualifier) => Guard(() =>
        {
            using (var db = Open())
            {
                var rows = new List<TrophyQualifier>();
                foreach (var q in qualifier)
                {
                    var row = q.QualifierId == 0 ? new TrophyQualifier() : db.TrophyQualifiers.Single(x => x.QualifierId == q.QualifierId);
                    if (q.QualifierId == 0) db.TrophyQualifiers.InsertOnSubmit(row);
                    row.BowlerId = q.BowlerId;
                    row.DivisionId = q.DivisionId;
                    row.EntryNumber = q.EntryNumber;
                    row.ScratchScore = q.Scratch;
                    row.HandicapTotal = q.Handicap;
                    row.AutoQualify = q.AutoQualify;
                    row.RepStatus = q.RepStatus;
                    rows.Add(row);
                }
                db.SubmitChanges();
                PushQualifiers(rows);
            }
        });

        /// <summary>
        /// Maps the rows in one go and pushes each qualifier separately.
        /// </summary>
        private static void PushQualifiers(IEnumerable<TrophyQualifier> rows)
        {
            foreach (var saved in rows.ToLocalQualifierList())
            {
                Push(x => x.TrophyQualifierUpserted(saved));
            }
        }

        /// <summary>
        /// A single delete goes through the list version.
        /// </summary>
        public void DeleteTrophyQualifier(LocalQualifier qualifier) => DeleteTrophyQualifiers(new List<int> { qualifier.QualifierId });

        public void DeleteTrophyQualifiers(List<int> qualifiers) => Guard(() =>
        {
            using (var db = Open())
            {
                var rows = db.TrophyQualifiers.Where(x => qualifiers.Contains(x.QualifierId));
                // The ids are collected before the delete, because after the submit the query
                // would match nothing. Ids that match no qualifier are ignored and not pushed.
                var deleted = rows.Select(x => x.QualifierId).ToList();
                DeleteQualifiers(db, rows);
                db.SubmitChanges();
                foreach (var id in deleted) Push(x => x.TrophyQualifierDeleted(id));
            }
        });

        /// <summary>
        /// Recomputes ScratchScore and HandicapTotal for each qualifier in the division that is
        /// tied to an entry, then pushes them. Qualifiers whose entry was deleted (EntryNumber
        /// null) keep their old scores. An unknown division makes Single throw, which Guard returns
        /// as a fault.
        /// </summary>
        public void ReCheckAllQualifying(int divisionId) => Guard(() =>
        {
            using (var db = Open())
            {
                var division = db.TrophyEventDivisions.Single(x => x.DivisionId == divisionId);
                var rows = division.TrophyQualifiers.Where(x => x.EntryNumber != null).ToList();
                foreach (var q in rows)
                {
                    var entry = q.Entry;
                    int? scratch;
                    int games;
                    int average;
                    // A BowlerId below 1 marks a team qualifier, which is scored from the whole
                    // entry instead of from one bowler's series.
                    if (q.BowlerId < 1)
                    {
                        scratch = entry.TotalScore;
                        // Counts game columns, not bowlers: a game counts once if any series in
                        // the entry has a score for it. For example, scores in games 1 and 2 only
                        // give 2.
                        games = new Func<Series, int?>[] { x => x.Score1, x => x.Score2, x => x.Score3 }.Count(game => entry.Series.Any(x => game(x).HasValue));
                        // The average compared with the threshold is the sum of the members'
                        // averages, and empty slots add 0.
                        average = new[] { entry.Bowler01, entry.Bowler02, entry.Bowler03, entry.Bowler04, entry.Bowler05, entry.Bowler06 }.Sum(x => x?.Average ?? 0);
                    }
                    else
                    {
                        var series = entry.Series.SingleOrDefault(x => x.BowlerId == q.BowlerId);
                        // A bowler with no series in the entry gets a null scratch and 0 games.
                        scratch = series?.Total;
                        games = series == null ? 0 : new[] { series.Score1, series.Score2, series.Score3 }.Count(x => x.HasValue);
                        average = q.Bowler.Average;
                    }

                    var handicap = 0;
                    // Handicap applies only when both division values are set and the average is
                    // below the threshold.
                    if (division.HandicapPercentage.HasValue && division.HandicapThreshold.HasValue && division.HandicapThreshold.Value > average)
                    {
                        // Integer arithmetic truncates the result. For example, 80 percent with a
                        // threshold of 220 and an average of 183 gives 80 × 37 / 100 = 29 pins per
                        // game.
                        handicap = division.HandicapPercentage.Value * (division.HandicapThreshold.Value - average) / 100;
                    }
                    q.ScratchScore = scratch;
                    // The handicap counts once per game bowled; for example, 29 over 3 games adds
                    // 87 to the scratch score. A null scratch leaves the total null.
                    q.HandicapTotal = scratch + handicap * games;
                }
                db.SubmitChanges();
                PushQualifiers(rows);
            }
        });

        #endregion

        #region The web site

        /// <summary>
        /// A null WebTarget column falls back to 3 cast to the enum.
        /// </summary>
        private static TargetEnvironment WebTarget(Configuration c) => (TargetEnvironment)(c.WebTarget ?? 3);

        /// <summary>
        /// Sends a complete snapshot of the loaded championship to the web API. It returns false
        /// when Publish reports failure or throws a WebException, and other exceptions become
        /// faults through Guard. LastWebSync is stamped only after a successful publish.
        /// </summary>
        public bool PublishToWebApi(bool wipeFirst, string webid, string webpass) => Guard(() =>
        {
            using (var db = Open())
            {
                var c = db.Configuration.First();
                var entries = db.Entry.ToList();
                // All frame rows are loaded once and matched to each series and game in memory.
                var frames = db.FrameDatas.ToList();
                var qualifiers = db.TrophyQualifiers.ToList().ToLocalQualifierList();
                foreach (var q in qualifiers)
                {
                    // Rank is 1 plus the number of qualifiers in the same division with a strictly
                    // higher total, where a null total counts as 0. Ties share a rank: totals 600,
                    // 580, 580 and 550 rank 1, 2, 2 and 4.
                    q.Rank = 1 + qualifiers.Count(x => x.DivisionId == q.DivisionId && (x.Total ?? 0) > (q.Total ?? 0));
                }

                // Nulls are flattened for the web: missing scores and a missing gender become 0, a
                // null cut becomes 0, and a null handicap percentage gives IsHandicap false.
                var carnival = new WebCarnival
                {
                    EventGuid = c.ChampionshipGuid,
                    Title = c.Title,
                    StartDate = c.StartDate,
                    Venue = c.VenueName,
                    ContactName = c.DirectorName,
                    ContactText = c.DirectorContact,
                    SquadCost = c.SquadCost,
                    AllEventsCost = c.AllEventsCost,
                    Organisation = c.Organisation,
                    Slug = c.Slug,
                    Wipefirst = wipeFirst,
                    Bowlers = db.Bowler.ToList().Select(b => new WebCarnivalBowler
                    {
                        BowlerId = b.BowlerId, Surname = b.Surname, Firstname = b.Firstname, DivisionId = b.Division, GenderId = b.Gender,
                        Average = b.Average, Zone = b.Zone, MemberNumber = b.MemberNumber, CardData = b.CardData,
                    }).ToList(),
                    Series = db.Series.ToList().Select(s => new WebSeries
                    {
                        SeriesId = s.SeriesId, BowlerId = s.BowlerId, EntryNumber = s.EntryNumber, Position = s.Position,
                        Score1 = s.Score1 ?? 0, Score2 = s.Score2 ?? 0, Score3 = s.Score3 ?? 0, Total = s.Total ?? 0,
                        Frames1 = ToWebFrameData(frames.FirstOrDefault(f => f.SeriesId == s.SeriesId && f.Game == 1)),
                        Frames2 = ToWebFrameData(frames.FirstOrDefault(f => f.SeriesId == s.SeriesId && f.Game == 2)),
                        Frames3 = ToWebFrameData(frames.FirstOrDefault(f => f.SeriesId == s.SeriesId && f.Game == 3)),
                    }).ToList(),
                    Entries = entries.Select(e => new WebEntry
                    {
                        Number = e.EntryNumber, DivisionId = e.Division, GenderId = e.Gender ?? 0, Size = e.Size, Grade = e.Grade, SquadGuid = e.Squad,
                        TotalScore = e.TotalScore, Lane = e.Lane, Name = e.Name,
                        Bowler1 = e.Bowler1, Bowler2 = e.Bowler2, Bowler3 = e.Bowler3, Bowler4 = e.Bowler4, Bowler5 = e.Bowler5, Bowler6 = e.Bowler6,
                    }).ToList(),
                    Squads = db.Squad.ToList().Select(sq => ToWebSquad(sq, entries.Where(e => e.Squad == sq.SquadGuid).ToList(), c.SquadCost)).ToList(),
                    Events = db.TrophyEvents.ToList().Select(t => new WebTrophyEvent { EventId = t.EventId, Letter = t.Letter, Name = t.Name }).ToList(),
                    Divisions = db.TrophyEventDivisions.ToList().Select(d => new WebTrophyDivision
                    {
                        EventId = d.EventId, DivisionId = d.DivisionId, Name = d.Name, IsHandicap = d.HandicapPercentage > 0, Cut = d.CutNumber ?? 0,
                    }).ToList(),
                    Qualifying = qualifiers.Select(q => new WebTrophyQualifying
                    {
                        BowlerId = q.BowlerId, QualifierId = q.QualifierId, DivisionId = q.DivisionId, EntryNumber = q.EntryNumber, Scratch = q.Scratch,
                        Handicap = q.Handicap, Total = q.Total, AutoQualify = q.AutoQualify, RepStatus = q.RepStatus, Rank = q.Rank,
                        BestGame = q.BestGame, Average = q.Average,
                    }).ToList(),
                    GradeOverrides = db.GradeOverrides.ToList().Select(g => new WebGradeOverride { Grade = g.Grade, Override = g.Override, Code = g.Code }).ToList(),
                };

                try
                {
                    if (!new WebApiClient(WebTarget(c), webid, webpass).Publish(carnival)) return false;
                }
                catch (WebException e)
                {
                    Logger.Error(e);
                    return false;
                }
                c.LastWebSync = DateTime.Now;
                db.SubmitChanges();
                return true;
            }
        });

        /// <summary>
        /// A series with no frame row for a game sends null for that game; within a row, each
        /// missing ball is sent as 0.
        /// </summary>
        private static WebFrameData ToWebFrameData(FrameData f) => f == null ? null : new WebFrameData
        {
            RowNumber = f.FrameDataId,
            Frame1_1 = f.F1_1 ?? 0, Frame1_2 = f.F1_2 ?? 0, Frame2_1 = f.F2_1 ?? 0, Frame2_2 = f.F2_2 ?? 0,
            Frame3_1 = f.F3_1 ?? 0, Frame3_2 = f.F3_2 ?? 0, Frame4_1 = f.F4_1 ?? 0, Frame4_2 = f.F4_2 ?? 0,
            Frame5_1 = f.F5_1 ?? 0, Frame5_2 = f.F5_2 ?? 0, Frame6_1 = f.F6_1 ?? 0, Frame6_2 = f.F6_2 ?? 0,
            Frame7_1 = f.F7_1 ?? 0, Frame7_2 = f.F7_2 ?? 0, Frame8_1 = f.F8_1 ?? 0, Frame8_2 = f.F8_2 ?? 0,
            Frame9_1 = f.F9_1 ?? 0, Frame9_2 = f.F9_2 ?? 0, Frame10_1 = f.F10_1 ?? 0, Frame10_2 = f.F10_2 ?? 0, Frame10_3 = f.F10_3 ?? 0,
        };

        /// <summary>A squad's lanes, cost, entries by size and free places, as the web site shows them.</summary>
        private static WebSquad ToWebSquad(Squad squad, List<Entry> entries, decimal? squadCost)
        {
            // The lane range is inclusive, so lanes 1 to 12 give 12.
            var lanes = squad.RightLane - squad.LeftLane + 1;
            var bowlers = entries.Sum(e => new[] { e.Bowler1, e.Bowler2, e.Bowler3, e.Bowler4, e.Bowler5, e.Bowler6 }.Count(x => x.HasValue));
            // Places are lanes / 2 pairs times MaxPerPair, minus the filled bowler slots. For
            // example, 12 lanes with 8 per pair and 30 bowlers leave 48 − 30 = 18; an odd lane
            // count drops its last lane. The result goes negative when a squad is overfilled.
            var free = lanes / 2 * squad.MaxPerPair - bowlers;
            // The Allow flags are nullable, so null counts as not allowed.
            var teams = squad.AllowTrios == true || squad.AllowFours == true || squad.AllowFives == true;
            // With 18 free places the web shows 18 singles, 9 doubles and 6 team places, as long
            // as each kind is allowed. Cost is the squad override, else the championship cost,
            // else 0.
            return new WebSquad
            {
                SquadGuid = squad.SquadGuid,
                StartDate = squad.StartDate,
                Lanes = lanes,
                Cost = squad.SquadCostOverride ?? squadCost ?? 0,
                InSingles = entries.Count(e => e.Size == 1),
                InDoubles = entries.Count(e => e.Size == 2),
                InTeams = entries.Count(e => e.Size >= 3),
                FreeSingles = squad.AllowSingles == true ? free : 0,
                FreeDoubles = squad.AllowDoubles == true ? free / 2 : 0,
                FreeTeams = teams ? free / 3 : 0,
            };
        }

        /// <summary>
        /// Returns false when the request throws a WebException or returns null. Other exceptions
        /// become faults through Guard.
        /// </summary>
        public bool ActivateCarnival(string id, string pass) => Guard(() =>
        {
            using (var db = Open())
            {
                var c = db.Configuration.First();
                var request = new CarnivalActivationRequest
                {
                    Title = c.Title,
                    StartDate = c.StartDate,
                    Director = c.DirectorName,
                    Slug = c.Slug,
                    SoftwareVersion = typeof(ChampionshipService).Assembly.GetName().Version.ToString(),
                    Guid = c.ChampionshipGuid,
                };
                string code;
                try
                {
                    code = new WebApiClient(WebTarget(c), id, pass).Activate(request);
                }
                catch (WebException e)
                {
                    Logger.Error(e);
                    return false;
                }
                if (code == null) return false;
                // The response body is a JSON-encoded string, so the text "\"ABC\"" is stored as
                // ABC. The code is saved together with the server's current time.
                c.ActivationCode = JsonConvert.DeserializeObject<string>(code);
                c.ActivationDate = DateTime.Now;
                db.SubmitChanges();
                return true;
            }
        });

        public void DownloadRecords() => Guard(() =>
        {
            using (var db = Open())
            {
                // The records are fetched before anything local is deleted, so a failed download
                // leaves the current records in place.
                var records = new WebApiClient(WebTarget(db.Configuration.First())).Records();
                // The delete and the insert are two separate submits. No delete pushes are sent;
                // the desks receive one upsert per downloaded record.
                db.Records.DeleteAllOnSubmit(db.Records);
                db.SubmitChanges();
                var rows = records.Select(r =>
                {
                    var row = new Record();
                    CopyRecord(r, row);
                    return row;
                }).ToList();
                db.Records.InsertAllOnSubmit(rows);
                db.SubmitChanges();
                foreach (var saved in rows.ToLocalRecordList()) Push(x => x.RecordUpserted(saved));
            }
        });

        /// <summary>
        /// Fills in and returns the caller's own query objects, one web lookup per member number,
        /// in input order.
        /// </summary>
        public List<AverageVerification> VerifyAverages(IEnumerable<AverageVerification> queryList) => Guard(() =>
        {
            using (var db = Open())
            {
                var c = db.Configuration.First();
                var client = new WebApiClient(WebTarget(c));
                var rv = new List<AverageVerification>();
                foreach (var query in queryList)
                {
                    // Queries without a cutoff date or a minimum game count take them from the
                    // championship, falling back to today and 24 games.
                    if (query.CutoffDate == default(DateTime)) query.CutoffDate = c.AvgCutoffDate ?? DateTime.Today;
                    if (query.MinimumGames == 0) query.MinimumGames = c.AvgCutoffGames ?? 24;
                    var member = client.Averages(query.MemberNumber);
                    // A member the API does not return gets an empty AllAverages, and the caller's
                    // other fields are left as they were. A league name that repeats keeps the
                    // last average.
                    query.AllAverages = new Dictionary<string, double>();
                    if (member != null)
                    {
                        query.MemberName = member.MemberName;
                        foreach (var league in member.Leagues) query.AllAverages[league.League] = league.Average;
                        // Only leagues that ended on or before the cutoff and had at least the
                        // minimum number of games count toward verification.
                        var counting = member.Leagues.Where(x => x.EndDate <= query.CutoffDate && x.Games >= query.MinimumGames).ToList();
                        query.BestTprAverage = counting.Count == 0 ? 0 : counting.Max(x => x.Average);
                        // Verified when the entering average is at least the floor of the best
                        // counting average. For example, with 195.6 over 30 games and 201.2 over
                        // 20 games and a minimum of 24, only 195.6 counts, so an entering average
                        // of 195 passes and 194 fails.
                        query.IsVerified = counting.Count > 0 && query.EnteringAverage >= Math.Floor(query.BestTprAverage);
                    }
                    rv.Add(query);
                }
                return rv;
            }
        });

        #endregion
    }
}
