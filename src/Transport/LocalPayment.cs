/*
 * Records one payment amount for a bowler, with a comment and time, optionally tied to a series or
 * trophy qualifier.
 */
using System;

namespace Simpler.Championships.Service.Transport
{
    public class LocalPayment
    {
        public int Id { get; set; }

        public decimal Amount { get; set; }

        public int BowlerId { get; set; }

        public string Comment { get; set; }

        public DateTime TimeStamp { get; set; }

        public int? SeriesId { get; set; }

        public int? TrophyQualifierId { get; set; }
    }
}
