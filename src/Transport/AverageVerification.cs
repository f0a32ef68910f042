using System;
using System.Collections.Generic;

namespace Simpler.Championships.Service.Transport
{
    public class AverageVerification
    {
        public AverageVerification()
        {
            // AllAverages starts empty rather than null, so the front end can read it without a
            // null check. Its double values sit beside an int EnteringAverage.
            AllAverages = new Dictionary<string, double>();
        }

        public string MemberNumber { get; set; }

        public string MemberName { get; set; }

        public string BowlerName { get; set; }

        public int EnteringAverage { get; set; }

        public double BestTprAverage { get; set; }

        //we return all averages so that the front end can use one proof of truth
        //By storing calculated averages, we can use pre-filtered tournament-type TPR data (filters won't align).
        public Dictionary<string, double> AllAverages { get; set; }

        //this best TPR and appropriate verification is based on the current rules ie only the right sort of leagues
        //by league-ending-date cutoff, etc
        public bool IsVerified { get; set; }

        public DateTime CutoffDate { get; set; }

        public int MinimumGames { get; set; }
    }
}
