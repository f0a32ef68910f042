/*
 * Web form of a qualifying result whose fields match LocalQualifier, except that Rank is public
 * and BestGame and Average are nullable, so mapping to LocalQualifier must choose values for
 * nulls.
 */
namespace Simpler.Championships.Service.Transport.WebApi
{
    public class WebTrophyQualifying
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

        public int? Rank { get; set; }

        public int? BestGame { get; set; }

        public int? Average { get; set; }
    }
}
