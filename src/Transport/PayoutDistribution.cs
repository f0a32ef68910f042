/*
 * Holds a place count together with twenty optional integers, P1 to P20.
 */
namespace Simpler.Championships.Service.Transport
{
    public class PayoutDistribution
    {
        /// <summary>
        /// Nothing here ties Places to which P values are set, and each stays null until assigned,
        /// so a reader must handle null in any slot.
        /// </summary>
        public int Places { get; set; }

        public int? P1 { get; set; }

        public int? P2 { get; set; }

        public int? P3 { get; set; }

        public int? P4 { get; set; }

        public int? P5 { get; set; }

        public int? P6 { get; set; }

        public int? P7 { get; set; }

        public int? P8 { get; set; }

        public int? P9 { get; set; }

        public int? P10 { get; set; }

        public int? P11 { get; set; }

        public int? P12 { get; set; }

        public int? P13 { get; set; }

        public int? P14 { get; set; }

        public int? P15 { get; set; }

        public int? P16 { get; set; }

        public int? P17 { get; set; }

        public int? P18 { get; set; }

        public int? P19 { get; set; }

        public int? P20 { get; set; }
    }
}
