using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Simpler.Championships.Service.Transport;
using Simpler.Championships.Service.Transport.WebApi;
using Simpler.Tenpin.Integration;
using ConfigurationManager = System.Configuration.ConfigurationManager;

namespace Simpler.Championships.Service.RemoteData
{
    /// <summary>
    /// Talks JSON over HTTP to the association's web site, at the address App.config gives for the
    /// championship's TargetEnvironment.
    /// </summary>
    public class WebApiClient
    {
        private readonly Uri site;
        private readonly string credentials;

        public WebApiClient(TargetEnvironment target, string id = null, string pass = null)
        {
            site = new Uri(ConfigurationManager.AppSettings["WebApi." + target]);
            if (id != null) credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(id + ":" + pass));
        }

        /// <summary>Posts a carnival; true when the site accepts it.</summary>
        public bool Publish(WebCarnival carnival) => Post("api/carnival", carnival) != null;

        /// <summary>Asks the site to activate a carnival; the activation code it answers, or null when refused.</summary>
        public string Activate(CarnivalActivationRequest request) => Post("api/carnival/activate", request);

        public List<LocalRecord> Records() => JsonConvert.DeserializeObject<List<LocalRecord>>(Get("api/records"));

        /// <summary>A member's league averages, or null when the site does not know the member.</summary>
        public MemberAverages Averages(string memberNumber)
        {
            try
            {
                return JsonConvert.DeserializeObject<MemberAverages>(Get("api/members/" + Uri.EscapeDataString(memberNumber ?? "") + "/averages"));
            }
            catch (WebException e) when ((e.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }
        }

        private HttpWebRequest Request(string path)
        {
            var request = WebRequest.CreateHttp(new Uri(site, path));
            if (credentials != null) request.Headers[HttpRequestHeader.Authorization] = "Basic " + credentials;
            return request;
        }

        private string Get(string path)
        {
            using (var response = Request(path).GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
        }

        /// <summary>The answer's body on a 2xx answer, null on any other.</summary>
        private string Post(string path, object body)
        {
            var request = Request(path);
            request.Method = "POST";
            request.ContentType = "application/json";
            var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
            }
            catch (WebException e) when (e.Response is HttpWebResponse refused)
            {
                ChampionshipService.Logger.Error($"The web site answered {(int)refused.StatusCode} to {path}");
                return null;
            }
        }
    }

    /// <summary>A member's name and league averages as the web site gives them.</summary>
    public class MemberAverages
    {
        public string MemberName { get; set; }
        public List<LeagueAverage> Leagues { get; set; } = new List<LeagueAverage>();
    }

    public class LeagueAverage
    {
        public string League { get; set; }
        public DateTime EndDate { get; set; }
        public int Games { get; set; }
        public double Average { get; set; }
    }
}
