/*
 * Web form of a bowler: id, names, division, gender, average, zone, member number and card data,
 * without LocalBowler's contact, banking or TPR fields.
 */
namespace Simpler.Championships.Service.Transport.WebApi
{
    public class WebCarnivalBowler
    {
        public int BowlerId { get; set; }

        public string Surname { get; set; }

        public string Firstname { get; set; }

        public int DivisionId { get; set; }

        public int GenderId { get; set; }

        public int Average { get; set; }

        public string Zone { get; set; }

        public string MemberNumber { get; set; }

        public string CardData { get; set; }
    }
}
