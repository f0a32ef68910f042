/*
 * Holds one bowler's stored details: identity, membership, card data, contact, banking, average,
 * division, gender and attendance, plus optional TPR results.
 */
namespace Simpler.Championships.Service.Transport
{
    public class LocalBowler
    {
        public int BowlerId { get; set; }

        public string Membership { get; set; }

        public string CardData { get; set; }

        public string Surname { get; set; }

        public string Firstname { get; set; }

        public int Average { get; set; }

        public int Division { get; set; }

        public int Gender { get; set; }

        public string Email { get; set; }

        public string Contact { get; set; }

        public string Zone { get; set; }

        public string BSB { get; set; }

        public string Account { get; set; }

        public int Attendance { get; set; }

        /// <summary>
        /// The TPR fields are nullable, so a bowler with no result keeps null here rather than
        /// false or zero.
        /// </summary>
        public bool? IsTprVerified { get; set; }

        public int? TprAverage { get; set; }

        public string TprLeagueText { get; set; }

        public int? TprVariance { get; set; }
    }
}
