/*
 * Pairs an entry number with the lane assigned to it.
 */
namespace Simpler.Championships.Service.Transport
{
    public class LaneDraw
    {
        public int EntryNumber { get; set; }

        public int Lane { get; set; }
    }
}
