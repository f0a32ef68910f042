/*
 * Holds one trophy division's settings within an event: average cap, gender, handicap, cut, finals
 * check-in, fees, fund, sponsorship and prize percentages.
 */
using System;

namespace Simpler.Championships.Service.Transport
{
    public class LocalTrophyDivision
    {
        public int DivisionId { get; set; }

        public int EventId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Most of these settings are nullable, so an unset value stays distinct from zero, while
        /// QualifyingCount and UseEntries always carry a value.
        /// </summary>
        public int? MaxAvg { get; set; }

        public int Gender { get; set; }

        public int? HcpPct { get; set; }

        public int? HcpThreshold { get; set; }

        public int? Cut { get; set; }

        public DateTime? FinalsCheckin { get; set; }

        public decimal? FinalsFee { get; set; }

        public decimal? FinalsFund { get; set; }

        public decimal? QualifyingFee { get; set; }

        public decimal? Sponsorship { get; set; }

        public decimal? PrizeFirstPct { get; set; }

        public decimal? PrizeSecondPct { get; set; }

        public decimal? PrizeThirdPct { get; set; }

        public bool? IsThirdEqual { get; set; }

        public int QualifyingCount { get; set; }

        public bool UseEntries { get; set; }
    }
}
