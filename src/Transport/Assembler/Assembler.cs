/*
 * Converts data-layer records for bowlers, records, championship configuration, squads, entries,
 * series, groups, payments, trophy events, trophy divisions, qualifiers and prize distributions
 * into the service's local transport objects. Each single-object converter is an extension method,
 * and most have a matching list converter that applies it to every input item in order. Most
 * converters copy fields and put defaults in place of nullable values. The championship and
 * qualifier converters also derive values. Entry and qualifier conversion catch exceptions, log
 * them through ChampionshipService.Logger and return a fallback instead of throwing, and no state
 * is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Simpler.Championships.Service.BaseData;
using Simpler.Tenpin.Integration;

namespace Simpler.Championships.Service.Transport.Assembler
{
    internal static class Assembler
    {
        /// <summary>
        /// Copies a bowler field by field; only attendance is defaulted, so a bowler with no
        /// attended years gets 0, while every other nullable field passes through as it is.
        /// </summary>
        internal static LocalBowler ToLocalBowler(this Bowler bowler)
        {
            return new LocalBowler
            {
                BowlerId = bowler.BowlerId,
                Average = bowler.Average,
                Membership = bowler.MemberNumber,
                Attendance = bowler.AttendedYears ?? 0,
                CardData = bowler.CardData,
                Firstname = bowler.Firstname,
                Surname = bowler.Surname,
                Division = bowler.Division,
                Gender = bowler.Gender,
                Contact = bowler.ContactPhone,
                Email = bowler.EmailAddress,
                Zone = bowler.Zone,
                BSB = bowler.PayoutBSB,
                Account = bowler.PayoutAccount,
                IsTprVerified = bowler.TprIsVerified,
                TprAverage = bowler.TprAverage,
                TprLeagueText = bowler.TprLeagueData,
                TprVariance = bowler.TprVariance,
            };
        }
        internal static List<LocalBowler> ToLocalBowlerList( this IEnumerable<Bowler> bowlers )
        {
            // A null sequence is treated as empty, so callers get an empty list rather than an
            // exception.
            if ( bowlers == null ) bowlers = new List <Bowler>();

            List<LocalBowler> rv = new List<LocalBowler>( );

            foreach ( Bowler y in bowlers)
            {
                rv.Add( y.ToLocalBowler( ) );
            }

            return rv;

        }
        internal static LocalRecord ToLocalRecord( this Record r)
        {
            return new LocalRecord
            {
                DivisionId = r.Division,
                GenderId = r.Gender,
                Grade = r.Grade,
                Holders = r.Holders,
                Score = r.Score,
                SetDate = r.SetDate,
                Size = r.Size,
                RecordId = r.RecordId,
            };
        }
        /// <summary>
        /// Converts each record in input order.
        /// </summary>
        internal static List<LocalRecord> ToLocalRecordList( this IEnumerable<Record> rs ) 
        {
            var rv = new List<LocalRecord>( );
            foreach ( var r in rs ) rv.Add( r.ToLocalRecord() );

            return rv;
        }

        /// <summary>
        /// Builds the local championship from the configuration plus the data file path and grading
        /// lists passed in. A null gradings list becomes an empty list, but overrides are stored
        /// exactly as given, including null.
        /// </summary>
        internal static LocalChampionship ToLocalChampionship( this Configuration c, string file, List<Grading> gradings, List<GradeOverride> overrides )
        {
            // Squad cost is only derived when the configuration has no explicit SquadCost: prize
            // component plus three games of lineage plus expenses, e.g. prize 30, lineage 5,
            // expenses 2 gives 30 + 3 × 5 + 2 = 47.
            const int GamesPerSquad = 3;
            var rv = new LocalChampionship
            {
                ChampionshipGuid = c.ChampionshipGuid,
                Accreditation = c.Accreditation,
                Contact = c.DirectorContact,
                CostAllEvents = c.AllEventsCost,
                CostSquad = c.SquadCost ?? c.SquadPrizeComponent + GamesPerSquad * c.Lineage + c.Expenses,
                Director = c.DirectorName,
                PrizeAllEvents = c.AllEventsPrizeComponent,
                PrizeSquad = c.SquadPrizeComponent,
                StartDate = c.StartDate,
                Title = c.Title,
                Lineage = c.Lineage,
                TournamentExpense = c.Expenses,
                DataFile = file,
                Organisation = c.Organisation,
                AEMode = c.AEMode,
                Gradings = gradings ?? new List<Grading>(),
                Overrides = overrides,
                Venue = c.VenueName,
                Slug = c.Slug,
                ComScoreCode = c.ComScoreCode,
            };

            // Activation holds only when the hash of the championship GUID's string form, written
            // as a decimal string, equals the stored activation code exactly.
            rv.IsActivated = c.ChampionshipGuid.ToString().GetHashCode().ToString() == c.ActivationCode;
            rv.Start = c.StartDate;
            // A missing web target falls back to the TargetEnvironment member whose numeric value
            // is 3.
            rv.WebTarget = (TargetEnvironment) ( c.WebTarget ?? 3 );
            // All-events across all divisions defaults to on, while juniors and seniors in adult
            // mixed default to off.
            rv.IsAllEventsAllDivisions = c.IsAllEventsAllDivisions ?? true;
            rv.IsJuniorInAdultMixed = c.IsJnrAdultMixed ?? false;
            rv.IsSeniorInAdultMixed = c.IsSnrAdultMixed ?? false;

            // Defaults when unset: an all-events ratio of 20, a cutoff date of the day the
            // conversion runs, and 24 cutoff games.
            rv.AERatio = c.AllEventsRatio ?? 20;
            rv.AverageCutoffDate = c.AvgCutoffDate ?? DateTime.Today;
            rv.AverageCutoffGames = c.AvgCutoffGames ?? 24;

            return rv;
        }
        /// <summary>
        /// Missing optional squad values become neutral defaults: DateTime.MinValue for the last
        /// web sync, 0 for the cost override, Guid.Empty for the venue and false for every allow
        /// and flag setting.
        /// </summary>
        internal static SquadDefinition ToSquadDefinition(this Squad sq)
        {
            return new SquadDefinition
            {
                Guid = sq.SquadGuid,
                LastWebSync = sq.LastWebSync ?? new DateTime(),
                LeftLane = sq.LeftLane,
                RightLane = sq.RightLane,
                Start = sq.StartDate,
                MaxPerPair = sq.MaxPerPair,
                SquadCostOverride = sq.SquadCostOverride ?? 0,
                Venue = sq.Venue ?? Guid.Empty,
                AllowSingles = sq.AllowSingles ?? false,
                AllowDoubles = sq.AllowDoubles ?? false,
                AllowTrios = sq.AllowTrios ?? false,
                AllowFours = sq.AllowFours ?? false,
                AllowFives = sq.AllowFives ?? false,
                IsSplitSquad = sq.IsSplitSquad ?? false,
                IsFreshOil = sq.IsFreshOil ?? false,
            };
        }
        internal static List<SquadDefinition> ToSquadDefinitionList( this List<Squad> list )
        {
            var rv = new List<SquadDefinition>();

            list.ForEach(x => rv.Add(x.ToSquadDefinition()));

            return rv;
        }
        /// <summary>
        /// Copies the entry and builds up to six bowler series by slot. A slot stays null when its
        /// Bowler property is null, and otherwise the corresponding Bowler0n object is matched to
        /// its series with the slot number passed as the position.
        /// </summary>
        internal static LocalEntry ToLocalEntry( this Entry y )
        {
            try
            {
                return new LocalEntry
                {
                    Division = y.Division,
                    EntryNumber = y.EntryNumber,
                    Size = y.Size,
                    SquadGuid = y.Squad,
                    Lane = y.Lane,
                    Grade = y.Grade,
                    Gender = y.Gender,
                    Name = y.Name,
                    Total = y.TotalScore,
                    Bowler1 = y.Bowler1 == null ? null : ToLocalSeries( y.Bowler01, y, 1 ),
                    Bowler2 = y.Bowler2 == null ? null : ToLocalSeries( y.Bowler02, y, 2 ),
                    Bowler3 = y.Bowler3 == null ? null : ToLocalSeries( y.Bowler03, y, 3 ),
                    Bowler4 = y.Bowler4 == null ? null : ToLocalSeries( y.Bowler04, y, 4 ),
                    Bowler5 = y.Bowler5 == null ? null : ToLocalSeries( y.Bowler05, y, 5 ),
                    Bowler6 = y.Bowler6 == null ? null : ToLocalSeries( y.Bowler06, y, 6 ),
                };
            }
            catch ( Exception e )
            {
                // Any failure while building the entry, for example from ToLocalSeries finding
                // more than one series for a bowler, is logged. The caller then gets a blank
                // LocalEntry instead of a partial one.
                ChampionshipService.Logger.Error( "Error converting Entry" );
                ChampionshipService.Logger.Error( e );

                return new LocalEntry();
            }
        }
        /// <summary>
        /// Each entry is converted independently, so one failed entry shows up as a blank item
        /// without stopping the rest.
        /// </summary>
        internal static List<LocalEntry> ToLocalEntryList( this List<Entry> list )
        {
            List<LocalEntry> rv = new List<LocalEntry>();

            list.ForEach (x => rv.Add( x.ToLocalEntry()));

            return rv;
        }
        /// <summary>
        /// Looks up the bowler's series in the entry. SingleOrDefault throws if the entry holds two
        /// series with the same bowler ID.
        /// </summary>
        internal static LocalSeries ToLocalSeries(this Bowler b, Entry e, int position)
        {
            var s = e.Series.SingleOrDefault(x => x.BowlerId == b.BowlerId );
            // A bowler with no recorded series still gets a placeholder with identity and the slot
            // position but no game scores, so the entry keeps a series for every occupied slot.
            if (s == null ) return new LocalSeries {BowlerId = b.BowlerId, EntryNumber = e.EntryNumber, Position = position};

            return s.ToLocalSeries();
        }
        /// <summary>
        /// Copies a stored series. Its own Position is used, not the slot number, and a missing
        /// check-in flag counts as not checked in.
        /// </summary>
        internal static LocalSeries ToLocalSeries(this Series s)
        {
            return new LocalSeries
            {
                Position = s.Position,
                EntryNumber = s.EntryNumber,
                BowlerId = s.BowlerId,
                Game1 = s.Score1,
                Game2 = s.Score2,
                Game3 = s.Score3,
                Total = s.Total,
                SeriesId = s.SeriesId,
                IsCheckedIn = s.IsCheckedIn ?? false
            };
        }
        internal static LocalGroupMember ToLocalGroupMember( this BowlerGroup membership )
        {
            return new LocalGroupMember
            {
                GroupId = membership.GroupId,
                BowlerId = membership.BowlerId,
            };
        }
        internal static List<LocalGroupMember> ToLocalGroupMemberList(this IEnumerable<BowlerGroup> members)
        {
            var rv = new List<LocalGroupMember>();

            foreach ( var m in members)
            {
                rv.Add(m.ToLocalGroupMember());
            }

            return rv;
        }
        internal static LocalBowlerGroup ToLocalBowlerGroup(this BowlerManagementGroup group)
        {
            return new LocalBowlerGroup
            {
                GroupId = group.GroupId,
                Name = group.GroupName,
                IsPayGroup = group.IsPayGroup ?? false,
            };
        }
        internal static List<LocalBowlerGroup> ToLocalBowlerGroupList(this IEnumerable<BowlerManagementGroup> groups)
        {
            var rv = new List<LocalBowlerGroup>();
            foreach ( var g in groups)
            {
                rv.Add(g.ToLocalBowlerGroup());
            }

            return rv;
        }
        /// <summary>
        /// Links are optional: SeriesId and TrophyQualifierId are null when the payment has no
        /// series payment or qualifier payment record attached.
        /// </summary>
        internal static LocalPayment ToLocalPayment( this Payment p )
        {
            return new LocalPayment
            {
                BowlerId = p.BowlerId,
                Amount = p.Amount,
                Comment = p.Comment,
                TimeStamp = p.TimeStamp,
                Id = p.PaymentId,
                SeriesId = p.SeriesPayments?.SeriesId,
                TrophyQualifierId = p.QualifierPayments?.QualifierId,
            };
        }
        internal static List<LocalPayment> ToLocalPaymentList( this IEnumerable<Payment> payments )
        {
            var rv = new List<LocalPayment>(  );

            foreach ( var p  in payments ) rv.Add( p.ToLocalPayment() );

            return rv;
        }

        internal static LocalTrophyEvent ToLocalTrophyEvent( this TrophyEvent t )
        {
            return new LocalTrophyEvent
            {
                EventId = t.EventId,
                Name = t.Name,
                Letter = t.Letter,
            };
        }

        internal static List<LocalTrophyEvent> ToLocalTrophyEventList( this IEnumerable<TrophyEvent> ts )
        {
            var rv = new List<LocalTrophyEvent>(  );

            foreach ( var t in ts )
            {
                rv.Add( t.ToLocalTrophyEvent() );
            }

            return rv;
        }

        /// <summary>
        /// A missing qualifying-squad count is reported as 1 and a missing use-entries flag as
        /// false. ToLocalQualifier reads the raw stored count, where a null count matches neither
        /// its one-squad nor its two-squad branch.
        /// </summary>
        internal static LocalTrophyDivision ToLocalTrophyDivision( this TrophyEventDivision d )
        {
            return new LocalTrophyDivision
            {
                Cut = d.CutNumber,
                DivisionId = d.DivisionId,
                EventId = d.EventId,
                Gender = d.Gender,
                HcpPct = d.HandicapPercentage,
                HcpThreshold = d.HandicapThreshold,
                MaxAvg = d.AverageLimit,
                Name = d.Name,
                Sponsorship = d.Sponsorship,
                IsThirdEqual = d.IsThirdEqual,
                QualifyingFee = d.QualifyingFee,
                PrizeThirdPct = d.PrizeThirdPercentage,
                PrizeSecondPct = d.PrizeSecondPercentage,
                PrizeFirstPct = d.PrizeFirstPercentage,
                FinalsFund = d.FinalsFund,
                QualifyingCount = d.QualifyingSquads ?? 1,
                FinalsFee = d.FinalsFee,
                FinalsCheckin = d.FinalsCheckin,
                UseEntries = d.UseEntries ?? false,
            };
        }

        internal static List<LocalTrophyDivision> ToLocalTrophyDivisionList( this IEnumerable<TrophyEventDivision> ds )
        {
            var rv = new List<LocalTrophyDivision>(  );

            foreach ( var d in ds )
            {
                rv.Add( d.ToLocalTrophyDivision() );
            }

            return rv;
        }

        /// <summary>
        /// Besides copying the qualifier, derives Total, Average and BestGame, where BestGame is
        /// the highest single game used by the qualifying rules.
        /// </summary>
        internal static LocalQualifier ToLocalQualifier( this TrophyQualifier q )
        {
            LocalQualifier rv = new LocalQualifier
            {
                AutoQualify = q.AutoQualify,
                BowlerId = q.BowlerId,
                DivisionId = q.DivisionId,
                EntryNumber = q.EntryNumber,
                Handicap = q.HandicapTotal,
                Scratch = q.ScratchScore,
                QualifierId = q.QualifierId,
                RepStatus = q.RepStatus,

                Total = ( q.HandicapTotal ?? 0 ) > ( q.ScratchScore ?? 0 ) && ( q.HandicapTotal.HasValue && q.ScratchScore.HasValue ) ? q.HandicapTotal : q.ScratchScore,
            };
            try
            {
                // Every lookup below goes through navigation properties, and any exception they
                // raise is caught at the end.
                var td = q.TrophyEventDivision;

                // A bowler ID below 1 marks an entry-level qualifier. Its best game is worked out
                // across the whole team's series for that entry.
                if (q.BowlerId < 1)
                {
                    if (q.EntryNumber != null)
                    {
                        if (td.QualifyingSquads == 1)
                        {
                            var s = q.Entry.Series;
                            if (s == null) rv.BestGame = 0;
                            var total1 = 0;
                            var total2 = 0;
                            var total3 = 0;
                            var grandtotal = 0;
                            // Adds up each game column across all series in the entry, e.g. two
                            // bowlers with games 180/200/150 and 210/170/190 give team games 390,
                            // 370 and 340.
                            foreach (var serie in s)
                            {
                                total1 = total1 + (serie.Score1 ?? 0);
                                total2 = total2 + (serie.Score2 ?? 0);
                                total3 = total3 + (serie.Score3 ?? 0);
                                grandtotal = grandtotal + (serie.Total ?? 0);
                            }
                            if (grandtotal < 1) rv.BestGame = 0;
                            // The nested comparison picks the largest of the three team game
                            // totals, giving 390 in the example above. On ties it falls through to
                            // the later game, which has the same value.
                            rv.BestGame = total1 > total2 ? total1 > total3 ? total1 : total3 : total2 > total3 ? total2 : total3;
                        }
                    }
                }

                else
                {
                    // For an individual qualifier the bowler's average is copied when the bowler
                    // record is loaded.
                    if (q.Bowler != null) rv.Average = q.Bowler.Average;

                    // An auto-qualified bowler with no entry gets a best game of 0, and no branch
                    // below changes it because they all need an entry number.
                    if (q.EntryNumber == null && q.AutoQualify > 0) rv.BestGame = 0;

                    if (q.EntryNumber != null)
                    {
                        if (td.QualifyingSquads == 1)
                        {
                            // With one qualifying squad, the best game is the highest of this
                            // bowler's three games in the qualifying entry, or 0 when the entry
                            // has no series for them.
                            var s = q.Entry.Series.SingleOrDefault(x => x.BowlerId == q.BowlerId);
                            if (s == null)
                            {
                                rv.BestGame = 0;
                            }

                            else
                            {
                                var game1 = s.Score1 ?? 0;
                                var game2 = s.Score2 ?? 0;
                                var game3 = s.Score3 ?? 0;
                                rv.BestGame = game1 > game2 ? game1 > game3 ? game1 : game3 : game2 > game3 ? game2 : game3;
                            }
                        }

                        // With two qualifying squads, the best game can come from this entry or
                        // from the bowler's other qualifying attempt in the same division.
                        if (td.QualifyingSquads == 2)
                        {
                            var s = q.Entry.Series.SingleOrDefault(x => x.BowlerId == q.BowlerId);
                            // Without a series in this entry, the qualifier is returned with no
                            // best game set.
                            if (s == null) return rv;

                            // Picks the bowler's other qualifier in this division with the highest
                            // handicap total, leaving out any other qualifier on this same entry
                            // number. Null handicap totals sort last.
                            var q2 = q.TrophyEventDivision.TrophyQualifiers.Where(x => x.BowlerId == q.BowlerId).OrderByDescending(x => x.HandicapTotal).Where(x => x.EntryNumber != q.EntryNumber || x.EntryNumber == null).FirstOrDefault();

                            var game1A = s.Score1 ?? 0;
                            var game2A = s.Score2 ?? 0;
                            var game3A = s.Score3 ?? 0;
                            // When there is no second attempt, only this entry's three games are
                            // considered.
                            if (q2 == null)
                            {
                                rv.BestGame = game1A > game2A ? game1A > game3A ? game1A : game3A : game2A > game3A ? game2A : game3A;
                                return rv;
                            }

                            // If the other attempt has no entry or no series for the bowler, an
                            // empty series is used, so its games count as 0.
                            var s2 = q2.Entry?.Series.SingleOrDefault(x => x.BowlerId == q.BowlerId);

                            if (s2 == null) s2 = new Series();

                            var game1B = s2.Score1 ?? 0;
                            var game2B = s2.Score2 ?? 0;
                            var game3B = s2.Score3 ?? 0;

                            var gameF1 = game1A > game2A ? game1A > game3A ? game1A : game3A : game2A > game3A ? game2A : game3A;
                            var gameF2 = game1B > game2B ? game1B > game3B ? game1B : game3B : game2B > game3B ? game2B : game3B;

                            // Takes the better of the two attempts' best games, e.g. 224 in this
                            // squad and 237 in the other gives 237.
                            rv.BestGame = Math.Max( gameF1, gameF2 );
                        }
                    }
                }
            }
            catch ( Exception e )
            {
                ChampionshipService.Logger.Error( "Error determining scores in Qualifier Detail" );
                ChampionshipService.Logger.Error( e );

                // A best game of -1 marks that scores could not be determined. It differs from 0,
                // which means no scores or no series were found.
                rv.BestGame = -1;
            }

            return rv;
        }

        /// <summary>
        /// Each qualifier is converted on its own, so a failure only affects that item's BestGame.
        /// </summary>
        internal static List<LocalQualifier> ToLocalQualifierList( this IEnumerable<TrophyQualifier> qs )
        {
            var rv = new List<LocalQualifier>(  );

            foreach ( var q in qs )
            {
                rv.Add( q.ToLocalQualifier() );
            }

            return rv;
        }

        // ReSharper disable once InconsistentNaming
        internal static PayoutDistribution ToPayoutDistribution(this PrizeDistribution prize )
        {
            // Copies the place count and the twenty per-place values one to one. Property1 to
            // Property20 map to P1 to P20 in the same order.
            return new PayoutDistribution
            {
                Places = prize.Places,

                P1 = prize.Property1,
                P2 = prize.Property2,
                P3 = prize.Property3,
                P4 = prize.Property4,
                P5 = prize.Property5,
                P6 = prize.Property6,
                P7 = prize.Property7,
                P8 = prize.Property8,
                P9 = prize.Property9,
                P10 = prize.Property10,
                P11 = prize.Property11,
                P12 = prize.Property12,
                P13 = prize.Property13,
                P14 = prize.Property14,
                P15 = prize.Property15,
                P16 = prize.Property16,
                P17 = prize.Property17,
                P18 = prize.Property18,
                P19 = prize.Property19,
                P20 = prize.Property20,
            };
        }

        // ReSharper disable once InconsistentNaming
        internal static List<PayoutDistribution> ToPayoutDistributionList( this List<PrizeDistribution> prizes )
        {
            // Converts every prize distribution, keeping the input order.
            var rv = new List<PayoutDistribution>();

            prizes.ForEach( x => rv.Add( x.ToPayoutDistribution()));

            return rv;
        }
    }
}
