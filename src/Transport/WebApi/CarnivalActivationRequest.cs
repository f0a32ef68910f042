/*
 * Carries a championship's title, start, director, slug and guid, together with the software
 * version, for activation.
 */
using System;

namespace Simpler.Championships.Service.Transport.WebApi
{
    public class CarnivalActivationRequest
    {
        public string Title { get; set; }

        public DateTime StartDate { get; set; }

        public string Director { get; set; }

        public string Slug { get; set; }

        public string SoftwareVersion { get; set; }

        public Guid Guid { get; set; }
    }
}
