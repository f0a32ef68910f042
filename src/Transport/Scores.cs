/*
 * Groups an entry number with its bowlers' series; the list starts null until set.
 */
using System.Collections.Generic;

namespace Simpler.Championships.Service.Transport
{
    public class Scores
    {
        public int EntryNumber { get; set; }

        public List<LocalSeries> BowlerSeries { get; set; }
    }
}
