/*
 * Defines one squad: its start time, lane range, venue, per-pair limit, cost override, last web
 * sync time, and flags for allowed entry sizes, split squad and fresh oil.
 */
using System;

namespace Simpler.Championships.Service.Transport
{
    public class SquadDefinition
    {
        public Guid Guid { get; set; }

        public DateTime Start { get; set; }

        public int LeftLane { get; set; }

        public int RightLane { get; set; }

        public Guid Venue { get; set; }

        public int MaxPerPair { get; set; }

        /// <summary>
        /// This is not nullable, so an override that was never set reads as zero.
        /// </summary>
        public decimal SquadCostOverride { get; set; }

        public DateTime LastWebSync { get; set; }

        public bool AllowSingles { get; set; }

        public bool AllowDoubles { get; set; }

        public bool AllowTrios { get; set; }

        public bool AllowFours { get; set; }

        public bool AllowFives { get; set; }

        public bool IsSplitSquad { get; set; }

        public bool IsFreshOil { get; set; }
    }
}
