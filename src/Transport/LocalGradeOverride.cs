/*
 * Maps a grade to a replacement code and label.
 */
namespace Simpler.Championships.Service.Transport
{
    public class LocalGradeOverride
    {
        public string Grade { get; set; }

        public string NewCode { get; set; }

        public string NewLabel { get; set; }
    }
}
