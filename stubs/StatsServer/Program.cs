// Stand-in for the statistics server, so that FiscalStatisticManager can log in and upload here.
// It listens on the address it is given and does the server's side of what MainForm sends:
//   StatsServer.exe http://localhost:5080 <login> <password>
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StatsServer
{
    public static class Program
    {
        static readonly HashSet<string> Tokens = new HashSet<string>();
        static readonly List<JToken> Games = new List<JToken>();

        public static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(args[0].TrimEnd('/') + "/");
            listener.Start();
            Console.WriteLine("Statistics server stand-in on " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                object reply;
                try
                {
                    switch (context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath)
                    {
                        case "POST /api/v1/auth":
                            reply = Auth(HttpUtility.ParseQueryString(body), args[1], args[2]);
                            break;
                        case "POST /api/v1/games":
                            reply = SaveGames(context.Request.Headers["token"], JObject.Parse(body));
                            break;
                        default:
                            context.Response.StatusCode = 404;
                            reply = new { error = "no such address" };
                            break;
                    }
                }
                catch (Exception e)
                {
                    reply = Failure("bad_request", e.Message);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        static object Auth(NameValueCollection form, string login, string password)
        {
            if (string.IsNullOrEmpty(form["login"]) || string.IsNullOrEmpty(form["remote_secret"]))
                return new { error = "login and remote_secret are required" };
            if (form["login"] != login || form["remote_secret"] != password)
                return new { error = "wrong login or remote_secret" };

            string token = Guid.NewGuid().ToString("N");
            Tokens.Add(token);
            return new { token };
        }

        static object SaveGames(string token, JObject message)
        {
            if (token == null || !Tokens.Contains(token))
                return Failure("unauthorized", "the token was not issued by this server");
            var data = message["data"] as JArray;
            if (message["uid"] == null || data == null || data.Count == 0)
                return Failure("bad_request", "uid and a non-empty data are required");

            foreach (JObject game in data)
            {
                foreach (string time in new[] { "start", "stop" })
                {
                    if (!DateTime.TryParseExact((string)game[time], "HH:mm:ss dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                        return Failure("invalid_game", time + " is not HH:mm:ss dd/MM/yyyy");
                }
                if (!int.TryParse((string)game["kits_number"], out _))
                    return Failure("invalid_game", "kits_number is not a number");
                if (string.IsNullOrEmpty((string)game["scenario"]) || string.IsNullOrEmpty((string)game["id"]))
                    return Failure("invalid_game", "scenario and id are required");
            }

            foreach (JToken game in data)
            {
                Games.Add(game);
                Console.WriteLine("Saved game " + game.ToString(Formatting.None));
            }
            return new { success = true, saved_games = data.Count };
        }

        static object Failure(string status, string description)
        {
            return new { success = false, errors = new[] { new { status, description } } };
        }
    }
}
