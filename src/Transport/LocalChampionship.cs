/*
 * Holds one championship's settings: the inherited title, data file and start, plus accreditation,
 * contacts, costs and prizes, venue, web target, gradings, overrides and the average cut-off
 * rules. The constructor starts Gradings and Overrides as empty lists, so callers can add to them
 * straight away, though the setters can still replace them.
 */
using System;
using System.Collections.Generic;
using Simpler.Tenpin.Integration;
using Simpler.Championships.Service.BaseData;

namespace Simpler.Championships.Service.Transport
{
    public class LocalChampionship : ChampionshipBase
    {
        public LocalChampionship()
        {
            Gradings = new List<Grading>();
            Overrides = new List<GradeOverride>();
        }

        public Guid ChampionshipGuid { get; set; }

        public string Accreditation { get; set; }

        /// <summary>
        /// StartDate is separate from the inherited Start, and nothing here keeps the two equal.
        /// </summary>
        public DateTime StartDate { get; set; }

        public string Director { get; set; }

        public string Organisation { get; set; }

        public string Contact { get; set; }

        /// <summary>
        /// The money fields are nullable, so an unset amount stays distinct from zero.
        /// </summary>
        public decimal? CostSquad { get; set; }

        public decimal? CostAllEvents { get; set; }

        public decimal? PrizeSquad { get; set; }

        public decimal? PrizeAllEvents { get; set; }

        public decimal? Lineage { get; set; }

        public decimal? TournamentExpense { get; set; }

        public int AEMode { get; set; }

        public string Venue { get; set; }

        public string Slug { get; set; }

        public bool IsActivated { get; set; }

        public string ComScoreCode { get; set; }

        public List<Grading> Gradings { get; set; }

        public List<GradeOverride> Overrides { get; set; }

        public TargetEnvironment WebTarget { get; set; }

        public int AERatio { get; set; }

        public bool IsJuniorInAdultMixed { get; set; }

        public bool IsSeniorInAdultMixed { get; set; }

        public bool IsAllEventsAllDivisions { get; set; }

        /// <summary>
        /// These have the same shape as CutoffDate and MinimumGames on AverageVerification.
        /// </summary>
        public DateTime AverageCutoffDate { get; set; }
        public int AverageCutoffGames { get; set; }
    }
}
