/*
 * Web form of one bowler's series, with three scores, a total, a position and one WebFrameData per
 * game.
 */
namespace Simpler.Championships.Service.Transport.WebApi
{
    public class WebSeries
    {
        public int SeriesId { get; set; }

        public int BowlerId { get; set; }

        public int EntryNumber { get; set; }

        /// <summary>
        /// Unlike on LocalSeries, these scores cannot be null, so an unscored game arrives as 0.
        /// </summary>
        public int Score1 { get; set; }

        public int Score2 { get; set; }

        public int Score3 { get; set; }

        public int Total { get; set; }

        public int Position { get; set; }

        public WebFrameData Frames1 { get; set; }

        public WebFrameData Frames2 { get; set; }

        public WebFrameData Frames3 { get; set; }
    }
}
