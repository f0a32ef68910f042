/*
 * Holds one bowler's three games and total at a position in an entry, plus check-in state.
 */
namespace Simpler.Championships.Service.Transport
{
    public class LocalSeries
    {
        public int SeriesId { get; set; }

        public int Position { get; set; }

        public int BowlerId { get; set; }

        public int EntryNumber {get; set; }

        /// <summary>
        /// The games are nullable, so an unscored game differs from zero; Total is stored, not
        /// summed here.
        /// </summary>
        public int? Game1 { get; set; }

        public int? Game2 { get; set; }

        public int? Game3 { get; set; }

        public int? Total { get; set; }

        public bool IsCheckedIn { get; set; }
    }
}
