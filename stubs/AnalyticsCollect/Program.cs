// Stand-in for the analytics collect endpoint: takes event hits posted as 028's sender posts them and prints each one it accepts.
using System.Net;
using System.Text;
using System.Web;

namespace Stubs.AnalyticsCollect
{
    /// <summary>
    /// Usage: <c>dotnet run --project stubs/AnalyticsCollect -- [port]</c> (default 9198). Listens on
    /// http://127.0.0.1:port/collect/ only. A POST body holds one hit a line, each a URL-encoded
    /// form (v, tid, cid, t, and ec and ea for an event); a body with a hit that lacks one of them,
    /// or with more than 20 hits, is refused with 400 and none of it is kept.
    /// </summary>
    public static class Program
    {
        private static readonly string[] Required = { "v", "tid", "cid", "t" };

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 9198;
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/collect/");
            listener.Start();
            Console.WriteLine($"Stand-in analytics collect endpoint on http://127.0.0.1:{port}/collect (Ctrl+C stops)");
            var received = 0;
            while (true)
            {
                var context = listener.GetContext();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }

                var hits = body.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(HttpUtility.ParseQueryString).ToList();
                var error = context.Request.HttpMethod != "POST" ? "only POST is taken"
                    : hits.Count > 20 ? $"{hits.Count} hits, at most 20 a request"
                    : hits.Select(Check).FirstOrDefault(e => e != null);
                context.Response.StatusCode = error == null ? 200 : 400;
                if (error == null)
                {
                    foreach (var hit in hits)
                    {
                        Console.WriteLine($"hit {++received}: " + string.Join(" ", hit.AllKeys.Select(k => $"{k}={hit[k]}")));
                    }
                }
                else
                {
                    Console.WriteLine("refused: " + error);
                    context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(error));
                }

                context.Response.Close();
            }
        }

        private static string Check(System.Collections.Specialized.NameValueCollection hit)
        {
            var missing = Required.Concat(hit["t"] == "event" ? new[] { "ec", "ea" } : Array.Empty<string>())
                .Where(k => string.IsNullOrEmpty(hit[k])).ToList();
            return missing.Count == 0 ? null : "a hit without " + string.Join(", ", missing);
        }
    }
}
