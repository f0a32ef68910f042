/*
 * Holds one bowler's trophy qualifying result in a division, with optional scores and rank.
 */
namespace Simpler.Championships.Service.Transport
{
    public class LocalQualifier
    {
        public int BowlerId { get; set; }

        public int QualifierId { get; set; }

        public int DivisionId { get; set; }

        public int? EntryNumber { get; set; }

        public int? Scratch { get; set; }

        public int? Handicap { get; set; }

        public int? Total { get; set; }

        public int? AutoQualify { get; set; }

        public string RepStatus { get; set; }

        /// <summary>
        /// Rank is internal, so only code inside this assembly can reach it, unlike the public Rank
        /// on WebTrophyQualifying.
        /// </summary>
        internal int? Rank { get; set; }

        public int BestGame { get; set; }

        public int Average { get; set; }
    }
}
