// Stand-in for the association's web site, which can't be had here: a small HTTP server on
// 127.0.0.1 that the championship service publishes to. Usage: WebApi.exe PORT ACCOUNT PASSWORD [DATAFOLDER]
// - POST /api/carnival: accepted only with the account's HTTP Basic credentials; the carnival's
//   JSON is kept as carnival.json in the data folder.
// - POST /api/carnival/activate: always refused (403); this stand-in never activates a carnival.
// - GET /api/records: records.json from the data folder ([] when there is none).
// - GET /api/members/NUMBER/averages: averages/NUMBER.json from the data folder, 404 when missing.
using System;
using System.IO;
using System.Net;
using System.Text;

internal static class Program
{
    private static void Main(string[] args)
    {
        var account = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(args[1] + ":" + args[2]));
        var data = Path.GetFullPath(args.Length > 3 ? args[3] : "webdata");
        Directory.CreateDirectory(data);

        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
        listener.Start();
        Console.WriteLine($"Web site stand-in listening on http://127.0.0.1:{args[0]}/, data in {data}");

        while (true)
        {
            var context = listener.GetContext();
            var request = context.Request;
            var path = request.Url.AbsolutePath.Trim('/').Split('/');
            var status = 404;
            string body = "";
            if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/api/carnival")
            {
                status = request.Headers["Authorization"] == account ? 200 : 401;
                using (var reader = new StreamReader(request.InputStream)) body = reader.ReadToEnd();
                if (status == 200) File.WriteAllText(Path.Combine(data, "carnival.json"), body);
                body = status == 200 ? "\"published\"" : "\"unauthorised\"";
            }
            else if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/api/carnival/activate")
            {
                status = 403;
                body = "\"activation refused\"";
            }
            else if (request.HttpMethod == "GET" && request.Url.AbsolutePath == "/api/records")
            {
                var records = Path.Combine(data, "records.json");
                status = 200;
                body = File.Exists(records) ? File.ReadAllText(records) : "[]";
            }
            else if (request.HttpMethod == "GET" && path.Length == 4 && path[1] == "members" && path[3] == "averages")
            {
                var averages = Path.Combine(data, "averages", Path.GetFileName(Uri.UnescapeDataString(path[2])) + ".json");
                if (File.Exists(averages))
                {
                    status = 200;
                    body = File.ReadAllText(averages);
                }
            }

            Console.WriteLine($"{request.HttpMethod} {request.Url.AbsolutePath}: {status}");
            var bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
