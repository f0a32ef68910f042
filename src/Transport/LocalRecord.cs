/*
 * Describes one record score by division, size, gender and grade, along with its holders.
 */
namespace Simpler.Championships.Service.Transport
{
    public class LocalRecord
    {
        public int RecordId { get; set; }

        public int DivisionId { get; set; }

        public int Size { get; set; }

        public int GenderId { get; set; }

        public string Holders { get; set; }

        /// <summary>
        /// SetDate is held as an int, not a DateTime.
        /// </summary>
        public int SetDate { get; set; }

        public int Score { get; set; }

        public string Grade { get; set; }
    }
}
