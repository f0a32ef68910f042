/*
 * Names a group of bowlers and builds a code string from its id and name.
 */
namespace Simpler.Championships.Service.Transport
{
    public class LocalBowlerGroup
    {
        public int GroupId { get; set; }

        public string Name { get; set; }

        public string BarCode
        {
            get
            {
                // Name must be non-null because its Length is read; GroupId 7 with Name "Northern
                // Districts" gives "SC-BG-7-Northern D", keeping only the first ten characters.
                return string.Format("SC-BG-{0}-{1}", GroupId, Name.Length > 10 ? Name.Substring(0, 10) : Name);
            }
        }

        public bool IsPayGroup { get; set; }
    }
}
