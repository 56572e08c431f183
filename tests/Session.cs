using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

/// <summary>
/// The stand-in server on a free loopback port and the start (example/) run as its users run it,
/// with a fresh PlayerPrefs file: one command in, the printed screen out.
/// </summary>
public sealed class Session : IDisposable
{
    public readonly GameServer Server = StartServer();
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
    Process game;

    public static GameServer StartServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var server = new GameServer(port);
        server.Start();
        return server;
    }

    public string Url => "http://127.0.0.1:" + Server.Port + "/";

    /// <summary>Starts the game (again, on the same device) and returns its first screen.</summary>
    public string Launch(string server = null)
    {
        Quit();
        var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        info.Environment["GAME_SERVER"] = server ?? Url;
        info.Environment["GAME_PREFS"] = Prefs;
        game = Process.Start(info);
        return ReadScreen();
    }

    /// <summary>A first launch, past the intro and the rate dialog.</summary>
    public void MainAsGuest()
    {
        Launch();
        Do("wait 11");
        Do("answer REMIND");
    }

    /// <summary>From Main, an online match against the opponent in that room, once it is live.</summary>
    public string JoinRoom(int room)
    {
        Do("tap UI Root Main_JoinRoom");
        Do("wait 2");
        Do("tap RoomPlayerItem" + room + " RoomsItemSelect");
        return Do("wait 11");
    }

    public string Do(string command)
    {
        game.StandardInput.WriteLine(command);
        return ReadScreen();
    }

    string ReadScreen()
    {
        var screen = new StringBuilder();
        for (string line; (line = game.StandardOutput.ReadLine()) != null && line != "";) screen.AppendLine(line);
        return screen.ToString();
    }

    public static string[] Panels(string screen) =>
        screen.Split('\n').First(l => l.StartsWith("panels:")).Split(' ', StringSplitOptions.RemoveEmptyEntries).Skip(1).ToArray();

    public void Quit()
    {
        if (game == null) return;
        game.StandardInput.Close();
        if (!game.WaitForExit(60000)) game.Kill();
        game = null;
    }

    public JsonNode Pref(string key)
    {
        JsonNode prefs = JsonNode.Parse(File.ReadAllText(Prefs));
        return prefs["Strings"][key] ?? prefs["Ints"][key];
    }

    /// <summary>An account on the server, and this device as one that signed in to it before.</summary>
    public Account Registered(string name, string password, int score = 0, Dictionary<string, string> prefs = null)
    {
        var account = new Account
        {
            UserId = Server.Accounts.Count + 1, UserName = name, Password = password, Mail = name + "@mail.com", Country = "Spain", Score = score,
        };
        lock (Server.Accounts) Server.Accounts.Add(account);
        var strings = new Dictionary<string, string>
        {
            { "ilk", "ilkgiris" }, { "register", "reged" }, { "first", "loged" }, { "UserName", name }, { "Password", password },
            { "Mail", account.Mail }, { "Country", "Spain" }, { "rate", "true" }, { "Music", "true" }, { "SFX", "true" }, { "Two", "false" },
        };
        foreach (var p in prefs ?? new Dictionary<string, string>()) strings[p.Key] = p.Value;
        File.WriteAllText(Prefs, JsonSerializer.Serialize(new
        {
            Strings = strings,
            Ints = new Dictionary<string, int> { { "UserId", account.UserId }, { "count", 1 }, { "Score", score } },
        }));
        return account;
    }

    public void Dispose()
    {
        Quit();
        Server.Stop();
        File.Delete(Prefs);
    }
}
