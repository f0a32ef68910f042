/*
 * Holds one game as one int per ball, with two fields for each of frames one to nine and three for
 * frame ten, since tenpin allows a third ball in the last frame.
 */
namespace Simpler.Championships.Service.Transport.WebApi
{
    public class WebFrameData
    {
        /// <summary>
        /// Every field is a plain int, so a ball with no value reads as 0, the same as an actual 0.
        /// </summary>
        public int RowNumber { get; set; }

        public int Frame1_1 { get; set; }

        public int Frame1_2 { get; set; }

        public int Frame2_1 { get; set; }

        public int Frame2_2 { get; set; }

        public int Frame3_1 { get; set; }

        public int Frame3_2 { get; set; }

        public int Frame4_1 { get; set; }

        public int Frame4_2 { get; set; }

        public int Frame5_1 { get; set; }

        public int Frame5_2 { get; set; }

        public int Frame6_1 { get; set; }

        public int Frame6_2 { get; set; }

        public int Frame7_1 { get; set; }

        public int Frame7_2 { get; set; }

        public int Frame8_1 { get; set; }

        public int Frame8_2 { get; set; }

        public int Frame9_1 { get; set; }

        public int Frame9_2 { get; set; }

        public int Frame10_1 { get; set; }

        public int Frame10_2 { get; set; }

        public int Frame10_3 { get; set; }
    }
}
