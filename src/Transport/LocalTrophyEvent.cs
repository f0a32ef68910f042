/*
 * Names one trophy event by id, with a letter.
 */
namespace Simpler.Championships.Service.Transport
{
    public class LocalTrophyEvent
    {
        public int EventId { get; set; }

        public string Name { get; set; }

        public string Letter { get; set; }
    }
}
