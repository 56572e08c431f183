// Stand-in for the game's server and for the two address services that sign-up calls (the
// address echo and the address-to-country lookup), as one small HTTP program on 127.0.0.1 with
// its data in memory. Start: dotnet run --project stubs/Server [PORT]  (or SERVER_PORT; default
// 5080). SERVER_DATE=yyyy-MM-dd fixes the date that Api/Date serves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public class Account
{
    public int UserId { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public string Mail { get; set; }
    public string Country { get; set; }
    public int Score { get; set; }
    public int TotalMatch { get; set; }
    public string Items { get; set; } = "";
}

public class GameServer
{
    static readonly string[] Names = { "Arda", "Berk", "Cem", "Deniz", "Emre", "Ferhat", "Gokhan", "Hakan", "Ilker", "Kaan", "Levent", "Mert" };
    static readonly string[] Countries = { "Turkey", "Germany", "Brazil", "Spain", "Italy", "France", "Japan", "Mexico", "Egypt", "Canada" };
    static readonly string[] Parts = { "Hair1", "Eye1", "Skin1", "Tshirt1", "Short1", "Boot1", "Hair2", "Eye2", "Skin2", "Tshirt2", "Short2", "Boot2" };
    /// <summary>Address prefixes the country lookup knows; this machine's loopback among them.</summary>
    static readonly Dictionary<string, string> CountryTable = new Dictionary<string, string>
    {
        { "127.", "Turkey" }, { "::1", "Turkey" }, { "192.0.2.", "Germany" }, { "198.51.100.", "Brazil" }, { "203.0.113.", "Japan" },
    };

    public readonly List<Account> Accounts = new List<Account>();
    public readonly Dictionary<int, int[]> BotStats = new Dictionary<int, int[]>();
    readonly HashSet<string> tokens = new HashSet<string>();
    readonly HttpListener listener = new HttpListener();
    public DateTime? Today;
    public int Port { get; }

    public GameServer(int port)
    {
        Port = port;
        string date = Environment.GetEnvironmentVariable("SERVER_DATE");
        if (!string.IsNullOrEmpty(date)) Today = DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public static void Main(string[] args)
    {
        int port = int.Parse(args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SERVER_PORT") ?? "5080");
        new GameServer(port).Start();
        Console.WriteLine("game server stand-in on http://127.0.0.1:" + port + "/");
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }

    public void Start()
    {
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Handle(context));
            }
        });
    }

    public void Stop() => listener.Close();

    void Handle(HttpListenerContext context)
    {
        int status = 200;
        string body;
        try
        {
            string form = new System.IO.StreamReader(context.Request.InputStream).ReadToEnd();
            var fields = form.Split('&', StringSplitOptions.RemoveEmptyEntries).Select(f => f.Split('=', 2))
                .ToDictionary(f => WebUtility.UrlDecode(f[0]), f => f.Length > 1 ? WebUtility.UrlDecode(f[1]) : "");
            string auth = context.Request.Headers["Authorization"];
            lock (Accounts)
            {
                if (auth != null && !tokens.Contains(auth.Split(' ').Last()))
                    (status, body) = (401, "unknown token");
                else
                    (status, body) = Answer(context.Request.HttpMethod, context.Request.Url.AbsolutePath.TrimStart('/'), fields,
                        context.Request.RemoteEndPoint.Address.ToString());
            }
        }
        catch (Exception e)
        {
            (status, body) = (400, e.Message);
        }
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        context.Response.StatusCode = status;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    (int, string) Answer(string method, string path, Dictionary<string, string> form, string caller)
    {
        Match m;
        Account account;
        if (method == "GET" && path == "ip")
            return (200, Json(new { ip = caller }));
        if (method == "GET" && (m = Regex.Match(path, "^json/(.+)$")).Success)
        {
            // Unlike a real address-to-country service, which places any public address, this
            // lookup knows only the prefixes in CountryTable and answers status fail for every
            // other address.
            string country = CountryTable.Where(c => m.Groups[1].Value.StartsWith(c.Key)).Select(c => c.Value).FirstOrDefault();
            return (200, country == null ? Json(new { status = "fail" }) : Json(new { status = "success", country }));
        }
        if (method == "GET" && path == "Api/test")
            return (200, "true");
        if (method == "POST" && path == "token")
        {
            if (form.GetValueOrDefault("grant_type") != "password" || Find(form.GetValueOrDefault("username"), form.GetValueOrDefault("password")) == null)
                return (400, Json(new { error = "invalid_grant" }));
            // Unlike an OAuth 2.0 server, this one keeps every token for the life of the process
            // and never enforces the expires_in it sends.
            string token = Guid.NewGuid().ToString("N");
            tokens.Add(token);
            return (200, Json(new { access_token = token, token_type = "bearer", expires_in = 86400 }));
        }
        if (method == "POST" && path == "Api/UserRegister")
        {
            if (Accounts.Any(a => a.UserName == form["UserName"])) return (200, "false");
            Accounts.Add(new Account
            {
                UserId = Accounts.Count + 1, UserName = form["UserName"], Password = form["Password"],
                Mail = form["Mail"], Country = form["Country"],
            });
            return (200, "true");
        }
        if (method == "POST" && path == "Api/User")
        {
            account = Find(form.GetValueOrDefault("UserName"), form.GetValueOrDefault("Password"));
            return account == null ? (401, "wrong user name or password") : (200, account.UserId.ToString());
        }
        if (method == "GET" && path == "Api/LeaderBoard/top50")
            return (200, Json(Accounts.OrderByDescending(a => a.Score).Take(50).Select(a => new { a.UserName, a.Country, a.Score })));
        if (method == "GET" && path == "Api/Date")
        {
            DateTime today = Today ?? DateTime.Today;
            return (200, Json(new { today.Day, today.Month }));
        }
        if (method == "POST" && path == "Api/Shopping")
        {
            account = Accounts.FirstOrDefault(a => a.UserId.ToString() == form["Id"]);
            if (account == null) return (404, "unknown id");
            account.Items = form["Items"];
            return (200, "true");
        }
        if ((m = Regex.Match(path, "^Api/BotInfo/(score/|match/)?(\\d+)$")).Success)
        {
            int id = int.Parse(m.Groups[2].Value);
            if (id < 2 || id > 1009) return (404, "unknown id");
            int[] stats = BotStats.TryGetValue(id, out int[] s) ? s : BotStats[id] = new int[2];
            if (method == "GET" && m.Groups[1].Value == "")
                return (200, Bot(id, stats));
            if (method == "POST" && m.Groups[1].Value == "score/") stats[0] = int.Parse(form["Score"]);
            else if (method == "POST" && m.Groups[1].Value == "match/") stats[1] = int.Parse(form["TotalMatch"]);
            else return (404, "not found");
            return (200, "true");
        }
        if ((m = Regex.Match(path, "^Api/(User|User/update|UserInfo/score|UserInfo/match)/(\\d+)$")).Success)
        {
            account = Accounts.FirstOrDefault(a => a.UserId.ToString() == m.Groups[2].Value);
            if (account == null) return (404, "unknown id");
            switch (method + " " + m.Groups[1].Value)
            {
                case "GET User":
                    return (200, Json(new { account.UserId, account.UserName, account.Mail, account.Country, account.Score, account.TotalMatch, account.Items }));
                case "POST User/update":
                    if (Accounts.Any(a => a != account && a.UserName == form["UserName"])) return (200, "false");
                    account.UserName = form["UserName"];
                    account.Password = form["Password"];
                    account.Mail = form["Mail"];
                    account.Country = form["Country"];
                    return (200, "true");
                case "POST UserInfo/score":
                    account.Score = int.Parse(form["Score"]);
                    return (200, "true");
                case "POST UserInfo/match":
                    account.TotalMatch = int.Parse(form["TotalMatch"]);
                    return (200, "true");
            }
        }
        return (404, "not found");
    }

    Account Find(string name, string password) => Accounts.FirstOrDefault(a => a.UserName == name && a.Password == password);

    /// <summary>
    /// An opponent derived from its id: a name, a country and twelve "a-r-g-b-" colours.
    /// </summary>
    static string Bot(int id, int[] stats)
    {
        var bot = new Dictionary<string, object>
        {
            { "BotId", id }, { "BotName", BotName(id) }, { "Country", Countries[id * 7 % Countries.Length] },
            { "Score", stats[0] }, { "TotalMatch", stats[1] },
        };
        for (int k = 0; k < Parts.Length; k++)
        {
            string Channel(int salt) => ((id * 37 + k * 53 + salt) % 256 / 255f).ToString("0.###", CultureInfo.InvariantCulture);
            bot[Parts[k]] = "1-" + Channel(0) + "-" + Channel(85) + "-" + Channel(170) + "-";
        }
        return Json(bot);
    }

    public static string BotName(int id) => Names[id % Names.Length] + id;

    static string Json(object value) => JsonSerializer.Serialize(value);
}
