/*
 * Holds one entry: its number, up to six bowler series in fixed slots, grade, size, division,
 * optional gender, squad, lane and total, and a name.
 */
namespace Simpler.Championships.Service.Transport
{
    public class LocalEntry
    {
        public int EntryNumber { get; set; }

        /// <summary>
        /// The slots are separate properties, not a list, and Size is not checked against how many
        /// are filled.
        /// </summary>
        public LocalSeries Bowler1 { get; set; }

        public LocalSeries Bowler2 { get; set; }

        public LocalSeries Bowler3 { get; set; }

        public LocalSeries Bowler4 { get; set; }

        public LocalSeries Bowler5 { get; set; }

        public LocalSeries Bowler6 { get; set; }

        public string Grade { get; set; }

        public int Size { get; set; }

        public int? Gender { get; set; }

        public int Division { get; set; }

        public System.Guid? SquadGuid { get; set; }

        public int? Lane { get; set; }

        public int? Total { get; set; }

        public string Name { get; set; }
    }
}
