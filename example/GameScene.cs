/*
 * Builds the objects and component fields that the game's scripts look up by name. Layout is first
 * parsed into PanelOf. Reflection then fills every public field of UIComponents, panels first,
 * because Widget reads a panel's object back from UI to record each widget with its panel in
 * Widgets, which Program.Print reads. Each character gets a body, two legs on hinge joints and a
 * foot that is added to GroundChecks. Program.Start sends each foot a collision with Ground after
 * the first frame. Build has to run before Scene.Load; a second call would make every object again
 * and list each widget twice in Widgets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scene that the scripts look up by name, with the fields set that the editor would
/// set. Art is blank: a sprite is only its colour.
/// </summary>
public static class GameScene
{
    /// <summary>Which panel shows each widget or marker, by the name of its UIComponents field.</summary>
    static readonly Dictionary<string, string> PanelOf = new Dictionary<string, string>();
    /// <summary>
    /// Each entry is "Panel: field field ...", where Panel is a UIPanel field of UIComponents. An
    /// array field is listed once by its field name and covers all of its items: "Daily: Days
    /// DaysValue" puts Days0 to Days6 and DaysValue0 to DaysValue6 under Daily.
    /// </summary>
    static readonly string[] Layout =
    {
        "SignUp: SignUpUsername SignUpPassword SignUpMail UserAgreement AgreementLabel",
        "SignIn: SignInUsername SignInPassword",
        "Profile: ProfileUsername ProfilePassword ProfileMail ProfileUserNameLabel ProfileMailLabel",
        "Customize: Hair Eye Skin Tshirt Short Boot",
        "Top50Panel: Top50Username Top50Score Top50Country",
        "JoinRoom: RoomPlayer1NameLabel RoomPlayer1CountryLabel RoomPlayer2NameLabel RoomPlayer2CountryLabel " +
            "RoomPlayer3NameLabel RoomPlayer3CountryLabel RoomPlayer4NameLabel RoomPlayer4CountryLabel",
        "GamePlay: Score BotName BotCountry GoalLogo OutLogo ReadyLogo StartLogo PauseButton PlayButton1Right PlayButton1Left " +
            "PlayButton2Right PlayButton2Left PressButton1Right PressButton1Left PressButton2Right PressButton2Left",
        "Statistics: TScore Total Locket1 Locket2 Locket3 Locket4 Locket5",
        "Daily: Days DaysValue",
        "GameEnd: GameEnd_MatchScore GameEnd_Score WonLogo LostLogo Case",
        "Shopping: NoBuyNoAds NoBuyDouble NoBuyDouble2 DoubleX",
        "Who: WhoLabel",
        "TopPanel: TopPanelGeneral",
        "Settings: CheckMarkMusic CheckMarkSFX CheckMarkTwo",
    };
    /// <summary>
    /// The item count for each array field of UIComponents. An array field missing here makes
    /// ArrayLength[f.Name] throw KeyNotFoundException in Build. Effectitems gets 0, an empty array
    /// with no objects.
    /// </summary>
    static readonly Dictionary<string, int> ArrayLength = new Dictionary<string, int>
    {
        { "BG", 6 }, { "Loadingitems", 3 }, { "Effectitems", 0 }, { "Days", 7 }, { "DaysValue", 7 },
        { "Top50Username", 50 }, { "Top50Score", 50 }, { "Top50Country", 50 },
    };
    /// <summary>
    /// Plain GameObject markers that start active. Every other marker starts inactive, except those
    /// whose names begin with RoomPlayerItem.
    /// </summary>
    static readonly string[] ShownAtStart = { "PressButton1Right", "PressButton1Left", "PressButton2Right", "PressButton2Left", "Top50Item", "Case" };

    /// <summary>Widgets and markers, each with the panel that shows it.</summary>
    public static readonly List<(string name, UIPanel panel, object widget)> Widgets = new List<(string, UIPanel, object)>();
    /// <summary>
    /// Assigned before any widget is made, since Widget reads panel fields from this instance.
    /// </summary>
    public static UIComponents UI;
    /// <summary>
    /// Serves only as the other object in the collisions that Program.Start sends to each foot.
    /// </summary>
    public static GameObject Ground;
    /// <summary>
    /// Holds the feet in creation order: six after Build, the two templates included.
    /// </summary>
    public static readonly List<GameObject> GroundChecks = new List<GameObject>();

    public static void Build()
    {
        // Splitting at ':' gives the panel name and the field list; RemoveEmptyEntries drops the
        // empty piece left by the space after the colon. A field listed under two panels keeps the
        // later one.
        foreach (string line in Layout)
            foreach (string field in line.Split(':')[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                PanelOf[field] = line.Split(':')[0];

        var audios = new GameObject("Audios");
        // Eleven sources on one object. Only index 4 and index 9 loop, and Program.Print reads
        // those two indices as menu and match music, so the order of creation matters.
        for (int i = 0; i < 11; i++) audios.AddComponent<AudioSource>().loop = i == 4 || i == 9;
        audios.AddComponent<Audios>();

        UI = new GameObject("UIComponents").AddComponent<UIComponents>();
        // DeclaredOnly keeps the fields inherited from the engine's base classes out of the loops.
        FieldInfo[] fields = typeof(UIComponents).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        // Panels go first: Widget calls GetField(panel).GetValue(UI) for every other widget and
        // needs the panel already set.
        foreach (FieldInfo f in fields.Where(f => f.FieldType == typeof(UIPanel)))
            f.SetValue(UI, Widget(f.Name, typeof(UIPanel)));
        foreach (FieldInfo f in fields.Where(f => f.FieldType != typeof(UIPanel)))
        {
            if (f.FieldType.IsArray)
            {
                // Items are named field plus index, Top50Score0 to Top50Score49 for example. The
                // field name is passed on so that PanelOf finds their panel.
                Array items = Array.CreateInstance(f.FieldType.GetElementType(), ArrayLength[f.Name]);
                for (int i = 0; i < items.Length; i++) items.SetValue(Widget(f.Name + i, f.FieldType.GetElementType(), f.Name), i);
                f.SetValue(UI, items);
            }
            else f.SetValue(UI, Widget(f.Name, f.FieldType));
        }
        // Group 1 makes the six customize toggles act as one radio group: turning one on turns the
        // other five off.
        foreach (UIToggle part in new[] { UI.Hair, UI.Eye, UI.Skin, UI.Tshirt, UI.Short, UI.Boot }) part.group = 1;
        // These four fields are plain GameObject markers, so Widget has already made them and
        // shown them because of their RoomPlayerItem prefix.
        foreach (GameObject room in new[] { UI.RoomPlayerItem1, UI.RoomPlayerItem2, UI.RoomPlayerItem3, UI.RoomPlayerItem4 })
            room.AddComponent<RoomsItem>();
        // Days has 7 items from ArrayLength, so these labels read "Day 1" to "Day 7". A count
        // above 7 would throw.
        for (int i = 0; i < 7; i++) UI.Days[i].text = "Day " + (i + 1);
        UI.AgreementLabel.text = "I accept the user agreement";
        UI.WhoLabel.text = "About us";

        // Each public CharsInfo field gets sprite objects tinted by PartColor. An array field gets
        // two objects, named field0 and field1; any other field gets field0 only.
        var chars = new GameObject("Chars").AddComponent<CharsInfo>();
        foreach (FieldInfo f in typeof(CharsInfo).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Color color = PartColor(f.Name);
            // A foreach variable is fresh on each pass, so each Part captures the f and color of
            // its own field.
            GameObject Part(int i)
            {
                var part = new GameObject(f.Name + i);
                part.AddComponent<SpriteRenderer>().color = color;
                return part;
            }
            // The cast gives both branches of the conditional the type object, which SetValue
            // takes.
            f.SetValue(chars, f.FieldType.IsArray ? new[] { Part(0), Part(1) } : (object)Part(0));
        }

        // The user's pair stands at positive x and the bots at negative x. The ground-check
        // component goes on the foot that Character returns, not on the body.
        Character<PlayerSag>("SagPlayer1", "Player", new Vector3(12, -1.5f, 0)).AddComponent<SagPlayerGroundCheck>();
        Character<PlayerSag>("SagPlayer2", "Player", new Vector3(10, -1.5f, 0)).AddComponent<SolPlayerGroundCheck>();
        Character<PlayerSol>("Bot1", "Bot", new Vector3(-12, -1.5f, 0)).AddComponent<Bot1OnGround>();
        Character<PlayerSol>("Bot2", "Bot", new Vector3(-10, -1.5f, 0)).AddComponent<Bot2OnGround>();
        // The two template characters are untagged and set high above play. Their feet still join
        // GroundChecks and receive the start collision.
        Character<PlayerSag>("SagPlayerSablon1", "Untagged", new Vector3(-2.77f, 49.7f, 0));
        Character<PlayerSag>("SagPlayerSablon2", "Untagged", new Vector3(-4.97f, 49.7f, 0));
        // Ground has a tag but no collider or body.
        Ground = new GameObject("Ground") { tag = "Ground" };

        // The ball's tag and Collider2D let Program's trigger command find it with "trigger OBJECT
        // ball".
        var ball = new GameObject("ball") { tag = "ball" };
        ball.transform.position = new Vector3(0, 2, 0);
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Collider2D>();
        new GameObject("BotGol").AddComponent<BotGol>();
        new GameObject("PlayerGol").AddComponent<PlayerGol>();
        new GameObject("Out").AddComponent<Out>();

        // BotInteligence.Start reads Controller.ball from this same object, so ball has to be set
        // here.
        var dontdestroy = new GameObject("dontdestroy");
        Controller controller = dontdestroy.AddComponent<Controller>();
        controller.ball = ball;
        controller.score = UI.Score;
        dontdestroy.AddComponent<BotInteligence>();
        dontdestroy.AddComponent<AdsController>();

        // These are three new objects, separate from any UIComponents field of the same name.
        // Because Layout lists them under Settings, each one is also added to Widgets.
        UICheck check = new GameObject("UICheck").AddComponent<UICheck>();
        check.CheckMarkMusic = (GameObject)Widget("CheckMarkMusic", typeof(GameObject));
        check.CheckMarkSFX = (GameObject)Widget("CheckMarkSFX", typeof(GameObject));
        check.CheckMarkTwo = (GameObject)Widget("CheckMarkTwo", typeof(GameObject));

        // AdsController finds this object by the name "UI Root" when it sends AdColonyFinished.
        new GameObject("UI Root").AddComponent<UIControl>();
    }

    /// <summary>
    /// A widget is an object named after its field (array items numbered), with the component
    /// of the field's type; a plain GameObject is a marker, hidden at start unless the editor
    /// would show it.
    /// </summary>
    static object Widget(string name, Type type, string field = null)
    {
        // When the type is GameObject the object itself is the widget. For any other type
        // AddComponent is called through reflection, because the type is only known at run time.
        var go = new GameObject(name);
        object widget = go;
        // Markers start inactive unless ShownAtStart lists them or their name starts with
        // RoomPlayerItem.
        if (type == typeof(GameObject)) go.SetActive(ShownAtStart.Contains(name) || name.StartsWith("RoomPlayerItem"));
        else widget = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
        // Array items look up their field's name and other widgets their own name. A widget whose
        // name is not in PanelOf is still made but never listed in Widgets.
        if (PanelOf.TryGetValue(field ?? name, out string panel))
            Widgets.Add((name, (UIPanel)typeof(UIComponents).GetField(panel).GetValue(UI), widget));
        return widget;
    }

    /// <summary>
    /// Picks a colour by name prefix. A name that matches none of the prefixes, Boot1 for instance,
    /// gets near-black (0.1, 0.1, 0.1).
    /// </summary>
    static Color PartColor(string part)
    {
        if (part.StartsWith("Hair")) return new Color(0.4f, 0.2f, 0.1f);
        if (part.StartsWith("Eye")) return new Color(0.1f, 0.3f, 0.8f);
        if (part.StartsWith("Skin")) return new Color(0.9f, 0.7f, 0.5f);
        if (part.StartsWith("Tsirt")) return new Color(0.1f, 0.2f, 0.9f);
        if (part.StartsWith("Short")) return new Color(1, 1, 1);
        return new Color(0.1f, 0.1f, 0.1f);
    }

    /// <summary>A body with its two legs on hinge joints, and a foot that checks for ground.</summary>
    static GameObject Character<T>(string name, string tag, Vector3 position) where T : Component, new()
    {
        // Each part gets the character's tag, the same start position, a Rigidbody2D and a
        // Collider2D.
        GameObject Body(string part)
        {
            var body = new GameObject(part) { tag = tag };
            body.transform.position = position;
            body.AddComponent<Rigidbody2D>();
            body.AddComponent<Collider2D>();
            return body;
        }
        // The body is named after the character and the legs get the SolBacak and SagBacak
        // suffixes; only the legs get hinge joints.
        GameObject root = Body(name), sol = Body(name + "SolBacak"), sag = Body(name + "SagBacak");
        sol.AddComponent<HingeJoint2D>();
        sag.AddComponent<HingeJoint2D>();
        // dynamic binds objects, SolBacak and SagBacak at run time on whichever of PlayerSag or
        // PlayerSol T is. A type without these members would throw when these lines run.
        dynamic player = root.AddComponent<T>();
        player.objects = new[] { root, sol, sag };
        player.SolBacak = sol;
        player.SagBacak = sag;
        // The foot is a bare object with no body or collider. It is returned so that the caller
        // can add the ground-check component.
        var foot = new GameObject(name + "Foot");
        GroundChecks.Add(foot);
        return foot;
    }
}
