/*
 * Links one bowler to one group by their ids.
 */
namespace Simpler.Championships.Service.Transport
{
    public class LocalGroupMember
    {
        public int GroupId { get; set; }

        public int BowlerId { get; set; }
    }
}
