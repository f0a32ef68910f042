/*
 * Shared championship title, data file and start time; LocalChampionship extends it.
 */
using System;

namespace Simpler.Championships.Service.Transport
{
    public class ChampionshipBase
    {
        public string Title { get; set; }

        public string DataFile { get; set; }

        public DateTime Start { get; set; }
    }
}
