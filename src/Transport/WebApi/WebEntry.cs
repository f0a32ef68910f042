/*
 * Web form of an entry, with a rank and prize added.
 */
using System;

namespace Simpler.Championships.Service.Transport.WebApi
{
    public class WebEntry
    {
        public int Number { get; set; }

        public int DivisionId { get; set; }

        public int GenderId { get; set; }

        public int Size { get; set; }

        public string Grade { get; set; }

        public Guid? SquadGuid { get; set; }

        public int? TotalScore { get; set; }

        public int? Lane { get; set; }

        /// <summary>
        /// Bowlers are plain nullable ids here, whereas LocalEntry holds full LocalSeries objects
        /// in the same six slots; Rank and Prize have no LocalEntry counterpart.
        /// </summary>
        public int? Bowler1 { get; set; }

        public int? Bowler2 { get; set; }

        public int? Bowler3 { get; set; }

        public int? Bowler4 { get; set; }

        public int? Bowler5 { get; set; }

        public int? Bowler6 { get; set; }

        public int? Rank { get; set; }

        public decimal? Prize { get; set; }

        public string Name { get; set; }
    }
}
