/*
 * Bundles a whole championship for the web API: event details and costs, followed by lists of
 * bowlers, series, entries, squads, trophy events, divisions, qualifying rows and grade overrides.
 */
using System;
using System.Collections.Generic;

namespace Simpler.Championships.Service.Transport.WebApi
{
    public class WebCarnival
    {
        public Guid EventGuid { get; set; }

        public string Title { get; set; }

        public DateTime StartDate { get; set; }

        public string Venue { get; set; }

        public string ContactName { get; set; }

        public string ContactText { get; set; }

        public decimal? SquadCost { get; set; }

        public decimal? AllEventsCost { get; set; }

        public string Organisation { get; set; }

        public string Slug { get; set; }

        public bool Wipefirst { get; set; }

        /// <summary>
        /// No constructor creates these lists, so each is null until assigned and must be checked
        /// before iterating.
        /// </summary>
        public List<WebCarnivalBowler> Bowlers { get; set; }

        public List<WebSeries> Series { get; set; }

        public List<WebEntry> Entries { get; set; }

        public List<WebSquad> Squads { get; set; }

        public List<WebTrophyEvent> Events { get; set; }

        public List<WebTrophyDivision> Divisions { get; set; }

        public List<WebTrophyQualifying> Qualifying { get; set; }

        public List<WebGradeOverride> GradeOverrides { get; set; }
    }
}
