/*
 * Runs the game as a console program. Start points the API addresses at the server, builds and
 * loads the scene, and lands the characters. Main reads standard input on a background thread into
 * a blocking queue, while the main thread advances the scene by one 1/60 s frame per loop. At most
 * one queued command runs before each frame, and the visible state is printed after it. Execute
 * turns each command word into a message, input value, key press or dialog answer, and Print
 * reports panels, widgets, music and open dialogs. Only the reader thread touches the queue's
 * producing side; all game code runs on the main thread.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: builds the scene, points the game at the server that GAME_SERVER names, runs frames
/// and takes one command a line from standard input, printing what a player sees after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Without GAME_SERVER the game uses the local server on port 5080.
        Start(Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:5080/");
        var lines = new BlockingCollection<string>();
        // The thread is a background thread, so it does not keep the process alive. CompleteAdding
        // at end of input makes IsCompleted true once the queue is empty, which ends the main
        // loop.
        new Thread(() =>
        {
            for (string line; (line = Console.ReadLine()) != null;) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        Print();
        // TryTake does not block, so frames keep running while no command is waiting and timers
        // and coroutines go on between commands.
        while (!lines.IsCompleted)
        {
            // a frame passes between two commands, as it does between two touches
            if (lines.TryTake(out string line))
            {
                Console.WriteLine("> " + line);
                Execute(line);
                Print();
            }
            Scene.Run(1 / 60f);
        }
        // the engine writes PlayerPrefs when the application quits
        PlayerPrefs.Save();
    }

    /// <summary>Loads the scene and runs its first frame, where the characters stand on the ground.</summary>
    public static void Start(string server)
    {
        if (!server.EndsWith("/")) server += "/";
        ApiEndPoints.host = server;
        ApiEndPoints.Ip = server + "ip?format=json";
        ApiEndPoints.IpLocation = server + "json/";
        // The scene is built before it is loaded, and one frame runs before the landing collisions
        // are sent.
        GameScene.Build();
        Scene.Load();
        Scene.Frame();
        foreach (GameObject foot in GameScene.GroundChecks)
            foot.SendMessage("OnCollisionEnter2D", new Collision2D(GameScene.Ground));
    }

    public static void Execute(string line)
    {
        // An empty line does nothing. A command missing one of its arguments throws when words is
        // indexed.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string Rest(int from) => string.Join(" ", words.Skip(from));
        switch (words[0])
        {
            case "wait":
                // Parsing uses the invariant culture, so "0.5" reads the same in any locale.
                Scene.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "tap":
                // the longest run of words that names an object, then the method and its argument
                for (int k = words.Length - 2; k >= 1; k--)
                {
                    // k is the number of name words, tried longest first. "tap Button Send hello
                    // world" tries "Button Send hello", then "Button Send", then "Button". If
                    // "Button" is found, the method is Send and the argument is "hello world".
                    GameObject target = GameObject.Find(string.Join(" ", words.Skip(1).Take(k)));
                    if (target == null) continue;
                    // Every input is deselected before the message is sent, as a touch elsewhere
                    // would do.
                    foreach (UIInput input in Scene.All<UIInput>()) input.isSelected = false;
                    if (words.Length > k + 2) target.SendMessage(words[k + 1], Rest(k + 2));
                    else target.SendMessage(words[k + 1]);
                    return;
                }
                Console.WriteLine("no such object");
                break;
            case "type":
                // Only the named input ends up selected. Its value becomes the rest of the line,
                // which may be empty.
                foreach (UIInput input in Scene.All<UIInput>()) input.isSelected = input.name == words[1];
                GameObject.Find(words[1]).GetComponent<UIInput>().value = Rest(2);
                break;
            case "toggle":
                UIToggle toggle = GameObject.Find(words[1]).GetComponent<UIToggle>();
                // The flip goes through the value setter, so a toggle in a radio group turns the
                // others in its group off.
                toggle.value = !toggle.value;
                break;
            case "pick":
                // Three invariant-culture floats set red, green and blue.
                GameScene.UI.ColorPicker.value = new Color(float.Parse(words[1], CultureInfo.InvariantCulture),
                    float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
                break;
            case "key":
                // The key name is parsed case-insensitively. The key is held for 0.25 s of frames,
                // then released, and one more frame lets scripts see the release.
                KeyCode key = Enum.Parse<KeyCode>(words[1], true);
                Input.Press(key);
                Scene.Run(0.25f);
                Input.Release(key);
                Scene.Frame();
                break;
            case "answer":
                // Answers the dialog opened last. A word that is not an AndroidDialogResult name
                // counts as CLOSED.
                if (AndroidPopUpBase.Open.Count == 0) Console.WriteLine("no dialog open");
                else AndroidPopUpBase.Open.Last().Answer(Enum.TryParse(words[1], true, out AndroidDialogResult r) ? r : AndroidDialogResult.CLOSED);
                break;
            case "trigger":
                // The first object with the tag and a Collider2D is used. If it is inactive,
                // nothing is sent.
                GameObject other = Scene.Objects.FirstOrDefault(o => o.tag == words[2] && o.GetComponent<Collider2D>() != null);
                if (other == null || !other.activeSelf) Console.WriteLine("nothing with tag " + words[2] + " is in play");
                else GameObject.Find(words[1]).SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
                break;
            default:
                // Any unknown command prints the list of commands.
                Console.WriteLine("commands: wait SECONDS | tap OBJECT METHOD [ARG] | type FIELD TEXT | toggle FIELD | pick R G B | key KEY | answer RESULT | trigger OBJECT TAG");
                break;
        }
    }

    /// <summary>The visible panels, then what they show, then the open dialogs.</summary>
    public static void Print()
    {
        // A panel counts as visible while its alpha is above zero.
        Console.WriteLine("panels: " + string.Join(" ", Scene.All<UIPanel>().Where(p => p.alpha > 0).Select(p => p.name)));
        // Widgets print in Widgets order, so in Build's creation order.
        foreach (var (name, panel, widget) in GameScene.Widgets.Where(w => w.panel.alpha > 0))
        {
            // Only pure red or pure green get a suffix.
            string color(Color c) => c.r == 1 && c.g == 0 && c.b == 0 ? " (red)" : c.r == 0 && c.g == 1 && c.b == 0 ? " (green)" : "";
            switch (widget)
            {
                // Empty labels, inputs with no text and no marked colour, toggles that are off and
                // inactive markers are skipped. Buttons always print, as on or off.
                case UILabel label when label.text != "":
                    Console.WriteLine("  " + name + ": " + label.text + color(label.color));
                    break;
                case UIInput input when input.value != "" || color(input.activeTextColor) != "":
                    Console.WriteLine("  " + name + " [" + input.value + "]" + color(input.activeTextColor));
                    break;
                case UIToggle toggle when toggle.value:
                    Console.WriteLine("  " + name + " [x]");
                    break;
                case UIButton button:
                    Console.WriteLine("  " + name + (button.isEnabled ? " on" : " off"));
                    break;
                case GameObject marker when marker.activeSelf:
                    Console.WriteLine("  " + name + " shown");
                    break;
            }
        }
        // Index 4 and index 9 are the looping sources set up in GameScene.Build.
        AudioSource[] sources = GameObject.Find("Audios").GetComponents<AudioSource>();
        if (sources[4].isPlaying) Console.WriteLine("music: menu");
        if (sources[9].isPlaying) Console.WriteLine("music: match");
        // Dialogs print in the order they were opened.
        foreach (AndroidPopUpBase popUp in AndroidPopUpBase.Open)
            Console.WriteLine("dialog: " + popUp.title + " | " + popUp.message);
        Console.WriteLine();
    }
}
