/*
 * Web form of a trophy event: its id, letter and name.
 */
namespace Simpler.Championships.Service.Transport.WebApi
{
    public class WebTrophyEvent
    {
        public int EventId { get; set; }

        public string Letter { get; set; }

        public string Name { get; set; }
    }
}
