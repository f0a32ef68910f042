/*
 * Builds a folder of dBASE tables for one event on a shared scoring drive. Template .dbf files are
 * copied into a folder named by the event code and filled through OleDb from the first five squads
 * in the championship database. They are then renamed so that the event code becomes their
 * extension. Running counters for teams, bowlers and score rows are carried through the whole
 * call, and PushEntryBowler advances them by ref, so every row links to its team, squad and score
 * block. Integrator instances own a one-minute timer that starts disabled.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Timers;
using Simpler.Championships.Service.BaseData;

namespace Simpler.Championships.Service.ComScoreIntegration
{
    public class Integrator
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not on the thread that
        /// created it.
        /// </summary>
        private Timer MonitoringTimer = new Timer();

        public Integrator()
        {
            MonitoringTimer.Enabled = false;
            // The interval is in milliseconds, so 60 * 1000 gives one minute.
            MonitoringTimer.Interval = 60 * 1000;
            MonitoringTimer.Elapsed += this.MonitoringTimer_Elapsed;
        }

        private void MonitoringTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// Returns false if no template folder is found or a file step fails. Returns true without
        /// writing anything if the event folder already holds its renamed tables, so an event is
        /// only populated once. A folder left by a failed call is cleared and populated again.
        /// </summary>
        public static bool CreateEvent(string code, ChampionshipDb db)
        {
            // The network share is tried first, and the mapped P: drive is used only when the
            // share is missing.
            var folderlocation = @"\\comscore\bowldbf";
            if (!Directory.Exists(folderlocation))
                folderlocation = @"P:\bowldbf\";

            if(!Directory.Exists(folderlocation))
            {
                ChampionshipService.Logger.Error("Unable to find comscore or a P drive. No Integration is available.");
                return false;
            }


            // The event code names both the folder and, after the renames, the extension of each
            // table.
            var eventfolder = $"{folderlocation}\\{code}";
            // A finished event is left as it is, so calling this again for the same code never
            // adds duplicate rows. The teams table is renamed last, so it marks a finished event.
            if(!File.Exists(eventfolder + @"\teams." + code))
            {
                // Any leftover folder is removed with its contents first. This lets File.Copy,
                // which throws when a target exists, copy into an empty folder.
                if (Directory.Exists(eventfolder))
                    Directory.Delete(eventfolder, true);
                try
                {
                    Directory.CreateDirectory(eventfolder);
                    File.Copy(folderlocation+@"\bowlers.dbf", eventfolder+@"\bowlers.dbf");
                    File.Copy(folderlocation+@"\dates.dbf", eventfolder+@"\dates.dbf");
                    File.Copy(folderlocation+@"\scores.dbf", eventfolder+@"\scores.dbf");
                    File.Copy(folderlocation+@"\schedule.dbf", eventfolder+@"\schedule.dbf");
                    File.Copy(folderlocation+@"\teams.dbf", eventfolder+@"\teams.dbf");
                }
                catch (Exception ex)
                {
                    ChampionshipService.Logger.Error("Failed to populate event directory on comscore system.");
                    ChampionshipService.Logger.Error(ex);
                    return false;
                }

                // Jet with the dBASE III property treats the folder as a database and each .dbf
                // file as a table, so INSERT INTO DATES writes to dates.dbf. Errors raised inside
                // this block are not caught here.
                using (var con = new OleDbConnection($@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={eventfolder};Extended Properties=""dBASE III"""))
                {
                    con.Open();
                    // squadnum is incremented before its first use, so squads are numbered 1 to 5.
                    // The other counters start at 1 and are never reset between squads, so team,
                    // bowler and score numbers are unique across the event.
                    var squadnum = 0;
                    int teamnum = 1;
                    int bowlernum = 1;
                    int scores = 1;
                    // Only the five earliest squads by start date are written.
                    foreach (var squad in db.Squad.OrderBy(x => x.StartDate).Take(5))
                    {
                        squadnum++;
                        var squadcommand = con.CreateCommand();
                        // LANES counts one lane per entry of two or more bowlers plus one per pair
                        // of singles, with an odd single rounded up. For example, 3 teams and 5
                        // singles give 3 + Round(2.5) = 6. The "/" in dd/MM/yy takes the current
                        // culture's date separator.
                        squadcommand.CommandText =
                            $"INSERT INTO DATES ([DATE], [ROUND], TEAMS, WEEKS, LANES, SCHEDULE, ATTEND, [TIME]) VALUES('{squad.StartDate.ToString("dd/MM/yy")}', {squadnum}, {squad.Entries.Count()}, 1, {squad.Entries.Count(x => x.Size >= 2) + (int)Math.Round(squad.Entries.Count(x => x.Size == 1) / 2d, 0, MidpointRounding.AwayFromZero)}, 1, 5, '{squad.StartDate.ToString("HH:mm")}')";
                        squadcommand.ExecuteNonQuery();

                        

                        foreach (var entry in squad.Entries)
                        {
                            // The title is cut to its first 24 characters before apostrophes are
                            // doubled.
                            var title = $"{entry.EntryNumber}: {entry.Name}";


                            var teamscommand = con.CreateCommand();
                            // A size of 1 gives S and a size of 2 gives D. Every other size,
                            // including 0, gives T.
                            teamscommand.CommandText =
                                $"INSERT INTO TEAMS(TITLE,SQUAD, TEAMTYPE, SCRATCHHCP, TEAMSEX) VALUES('{title.Substring(0, title.Length > 24 ? 24 : title.Length).Replace("'", "''")}',{squadnum},'{(entry.Size == 1 ? "S" : entry.Size == 2 ? "D" : "T")}', 'S', 'X')";
                            teamscommand.ExecuteNonQuery();

                            // scoresstart is the 1-based position of this team's first SCORES row.
                            // An entry with no bowlers adds no rows, so its pointer equals the
                            // next team's.
                            var scoresstart = scores;

                            // The six slots are written in order and null slots are skipped, so
                            // bowler numbers follow slot order within each entry.
                            PushEntryBowler(entry.Bowler01, con, teamnum, ref bowlernum, squadnum, ref scores);
                            PushEntryBowler(entry.Bowler02, con, teamnum, ref bowlernum, squadnum, ref scores);
                            PushEntryBowler(entry.Bowler03, con, teamnum, ref bowlernum, squadnum, ref scores);
                            PushEntryBowler(entry.Bowler04, con, teamnum, ref bowlernum, squadnum, ref scores);
                            PushEntryBowler(entry.Bowler05, con, teamnum, ref bowlernum, squadnum, ref scores);
                            PushEntryBowler(entry.Bowler06, con, teamnum, ref bowlernum, squadnum, ref scores);

                            var schedule = con.CreateCommand();
                            schedule.CommandText =
                                $"INSERT INTO SCHEDULE(TEAM, WEEK, SCOREPTR) VALUES({teamnum},{squadnum},{scoresstart})";
                            schedule.ExecuteNonQuery();

                            teamnum++;
                        }
                    }
                }

                // The teams table is renamed last, so its renamed file exists only once every
                // earlier rename has succeeded. The connection is already closed by this point.
                try
                {
                    File.Move(eventfolder + @"\bowlers.dbf", eventfolder + @"\bowlers." + code);
                    File.Move(eventfolder + @"\dates.dbf", eventfolder + @"\dates." + code);
                    File.Move(eventfolder + @"\scores.dbf", eventfolder + @"\scores." + code);
                    File.Move(eventfolder + @"\schedule.dbf", eventfolder + @"\schedule." + code);
                    File.Move(eventfolder + @"\teams.dbf", eventfolder + @"\teams." + code);
                }
                catch (Exception ex)
                {
                    ChampionshipService.Logger.Error("Failed to rename league files back to comscore native naming");
                    ChampionshipService.Logger.Error(ex);
                    return false;
                }

            }
            

            return true;
        }

        /// <summary>
        /// Writes one BOWLERS row and one SCORES row for the bowler, then advances the caller's
        /// bowler and score counters, so numbering continues across entries and squads.
        /// </summary>
        private static void PushEntryBowler(Bowler bowler, OleDbConnection dbf, int team, ref int bowlernum, int week, ref int scores)
        {
            // An empty slot writes nothing and leaves both counters unchanged.
            if (bowler == null)
                return;

            var playerscommand = dbf.CreateCommand();
            // COMMON is the first five characters of the first name. TEAM is right-aligned in width
            // 4, so team 7 is written as "   7". PHONE carries the BowlerId.
            playerscommand.CommandText =
                $"INSERT INTO BOWLERS(SURNAME, CHRISTIAN, COMMON, JOINDATE, TEAM, SEX, CARRYGAMES, AVERAGE, PHONE) VALUES('{bowler.Surname.Replace("'", "''")}', '{bowler.Firstname.Replace("'", "''")}', '{bowler.Firstname.Substring(0, bowler.Firstname.Length > 5 ? 5 : bowler.Firstname.Length).Replace("'", "''")}', '{DateTime.Today.ToString("dd/MM/yy")}', {team.ToString().PadLeft(4)}, 'X', 99, {bowler.Average},'{bowler.BowlerId}')";
            playerscommand.ExecuteNonQuery();

            // BOWLER holds the running bowler number right-aligned in width 4, so the fifth bowler
            // is written as "   5", which matches that bowler's position in the BOWLERS table.
            var scorespush = dbf.CreateCommand();
            scorespush.CommandText =
                $"INSERT INTO SCORES(TEAM, WEEK, BOWLER) VALUES({team},{week},'{bowlernum.ToString().PadLeft(4)}')";
            scorespush.ExecuteNonQuery();
            bowlernum++;
            scores++;
        }

        public static void PushSquad(int squadId)
        {

        }

        public void MonitorSystem()
        {
            MonitoringTimer = new Timer();
        }
    }
}
