/*
 * Carries one bowler's check-in state for a series within an entry, keyed by three ids.
 */
namespace Simpler.Championships.Service.Transport
{
    public class CheckinUpsert
    {
        public int SeriesId { get; set; }

        public int EntryNumber { get; set; }

        public int BowlerId { get; set; }

        public bool IsIn { get; set; }
    }
}
