/*
 * Web form of a squad: its start, lane count and cost, with Free and In counts for singles,
 * doubles and teams.
 */
using System;

namespace Simpler.Championships.Service.Transport.WebApi
{
    public class WebSquad
    {
        public Guid SquadGuid { get; set; }

        public DateTime StartDate { get; set; }

        public int Lanes { get; set; }

        public decimal Cost { get; set; }

        public int FreeSingles { get; set; }

        public int FreeDoubles { get; set; }

        public int FreeTeams { get; set; }

        public int InSingles { get; set; }

        public int InDoubles { get; set; }

        public int InTeams { get; set; }
    }
}
