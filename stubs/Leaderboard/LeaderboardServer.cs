// Stand-in for the leaderboard web API: an HTTP server on 127.0.0.1, scores kept in memory.
//   ?action=set_scores&game_hash&auth&score&user   stores a score
//   ?action=get_scores&game_hash&auth&limit&offset answers [{"user","score"}], highest first
// A request whose auth is not the server's key gets 403.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

public sealed class LeaderboardServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly string key;
    readonly Dictionary<string, List<(string user, int score)>> games = new Dictionary<string, List<(string, int)>>();

    public LeaderboardServer(int port, string key)
    {
        this.key = key;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            var (status, body) = Answer(context.Request.QueryString);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(bytes);
            context.Response.Close();
        }
    }

    (int, string) Answer(System.Collections.Specialized.NameValueCollection query)
    {
        if (query["auth"] != key)
            return (403, "wrong auth key");
        lock (games)
        {
            string hash = query["game_hash"] ?? "";
            if (!games.TryGetValue(hash, out var scores))
                games[hash] = scores = new List<(string, int)>();
            switch (query["action"])
            {
                case "set_scores":
                    if (!int.TryParse(query["score"], out int score) || string.IsNullOrEmpty(query["user"]))
                        return (400, "score and user are needed");
                    scores.Add((query["user"], score));
                    return (200, "ok");
                case "get_scores":
                    int offset = int.TryParse(query["offset"], out int o) ? o : 0;
                    int limit = int.TryParse(query["limit"], out int l) ? l : int.MaxValue;
                    var page = scores.OrderByDescending(s => s.score).Skip(offset).Take(limit).Select(s => new { s.user, s.score });
                    return (200, JsonSerializer.Serialize(page));
                default:
                    return (400, "unknown action");
            }
        }
    }

    public void Dispose()
    {
        listener.Close();
    }

    /// <summary>
    /// Arguments: the port and the auth key.
    /// </summary>
    static void Main(string[] args)
    {
        using LeaderboardServer server = new LeaderboardServer(int.Parse(args[0]), args[1]);
        Console.WriteLine("Leaderboard on http://127.0.0.1:" + args[0] + "/");
        Thread.Sleep(Timeout.Infinite);
    }
}
