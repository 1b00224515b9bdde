// Stand-in for the world clock web service: an HTTP server on 127.0.0.1 that answers
// /api/json/est/now with this machine's clock in US Eastern time. Usage: WorldClock PORT
using System;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace WorldClockService
{
    public static class WorldClockServer
    {
        const string PATH = "/api/json/est/now";

        static readonly TimeZoneInfo eastern = TimeZoneInfo.FindSystemTimeZoneById("America/New_York");

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8080;
            Start(port);
            Console.WriteLine("world clock stand-in: http://127.0.0.1:" + port + PATH);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Serves requests on a background thread until the listener is stopped.</summary>
        public static HttpListener Start(int port)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    Answer(context);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static void Answer(HttpListenerContext context)
        {
            var response = context.Response;
            if (context.Request.Url.AbsolutePath != PATH)
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }
            byte[] body = Encoding.UTF8.GetBytes(Now(DateTime.UtcNow));
            response.ContentType = "application/json; charset=utf-8";
            response.Close(body, false);
        }

        /// <summary>The service's fields for the instant utcNow; the date and time are to the minute.</summary>
        static string Now(DateTime utcNow)
        {
            DateTime local = TimeZoneInfo.ConvertTimeFromUtc(utcNow, eastern);
            var offset = new DateTimeOffset(local, eastern.GetUtcOffset(utcNow));
            return JsonSerializer.Serialize(new
            {
                currentDateTime = offset.ToString("yyyy-MM-dd'T'HH:mmzzz", CultureInfo.InvariantCulture),
                utcOffset = offset.ToString("zzz", CultureInfo.InvariantCulture) + ":00",
                dayOfTheWeek = local.DayOfWeek.ToString(),
                timeZoneName = eastern.IsDaylightSavingTime(local) ? eastern.DaylightName : eastern.StandardName,
                currentFileTime = utcNow.ToFileTimeUtc(),
                ordinalDate = local.Year + "-" + local.DayOfYear.ToString("000", CultureInfo.InvariantCulture),
                serviceResponse = (string)null
            });
        }
    }
}
