/*
 * Web form of a trophy division, which reduces handicap to a flag and makes Cut required.
 */
namespace Simpler.Championships.Service.Transport.WebApi
{
    public class WebTrophyDivision
    {
        public int EventId { get; set; }

        public int DivisionId { get; set; }

        public string Name { get; set; }

        public bool IsHandicap { get; set; }

        public int Cut { get; set; }
    }
}
