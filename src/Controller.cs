/*
 * Runs one match between the user's two characters and two bot-controlled characters, and switches
 * the UI panels around it. Awake and Start cache scene objects, panels and positions. StartGame
 * resets the scores and starts ConnectEnum, which shows the Wait panel for a named opponent, then
 * spawns the characters and runs the Ready/Start countdown before freeing the ball and enabling
 * BotInteligence. AfterGoal and AfterOut are guarded by the goalOn and outOn latches, and their
 * coroutines pause play, respawn everyone and reopen both latches at the end. EndGame parks
 * everyone at the positions read in Start and hands the scores to UIControl.
 */
using UnityEngine;
using System.Collections;

public class Controller : MonoBehaviour
{
    /// <summary>
    /// Latch for goal handling. AfterGoal only acts while it is true, and it is reopened only at
    /// the end of a respawn coroutine.
    /// </summary>
    private bool goalOn;
    /// <summary>
    /// Latch for out handling. It is closed by AfterOut and also by AfterGoal, so an out during a
    /// goal pause is ignored.
    /// </summary>
    private bool outOn;
    private int playerscore;
    private int botscore;
    /// <summary>
    /// Read and cleared by AfterGoal. BotGoal adds to playerscore and PlayerGoal adds to botscore.
    /// </summary>
    public bool BotGoal;
    public bool PlayerGoal;
    public bool Out;

    UserInfo user;
    GameObject player1Obj;
    GameObject player2Obj;
    GameObject Bot1Obj;
    GameObject Bot2Obj;
    PlayerSag player1;
    PlayerSag player2;
    PlayerSol bot1;
    PlayerSol bot2;
    /// <summary>
    /// Opponent data for the match. A name equal to "BOT" skips the Wait delay, keeps the bot
    /// sprites' existing colors and removes the five-goal end.
    /// </summary>
    public BotInfo WhoBot;

    public GameObject ball;

    GameObject GoalLogo;
    GameObject OutLogo;
    GameObject WonLogo;
    GameObject LostLogo;
    GameObject ReadyLogo;
    GameObject StartLogo;


    /// <summary>
    /// Taken in Awake before the ball is hidden. Every kickoff and EndGame put the ball back here.
    /// </summary>
    Vector3 ballStart;
    /// <summary>
    /// Fixed kickoff positions, assigned in Start and applied by SpawnChars.
    /// </summary>
    Vector3 player1start;
    Vector3 player2start;
    Vector3 bot1start;
    Vector3 bot2start;

    /// <summary>
    /// The characters' scene positions as Start reads them. EndGame moves them back here when a
    /// match ends.
    /// </summary>
    Vector3 player1end;
    Vector3 player2end;
    Vector3 bot1end;
    Vector3 bot2end;

    private string UICompObj = "UIComponents";
    UIPanel SignUp;
    UIPanel SignIn;
    UIPanel JoinRoom;
    UIPanel Main;
    UIPanel GamePlay;
    UIPanel Profile;
    UIPanel Top50Panel;
    UIPanel Customize;
    UIPanel CreateRoom;
    UIPanel Settings;
    UIPanel Statistics;
    UIPanel Who;
    UIPanel Wait;
    UIPanel GameEnd;
    UIPanel Shopping;
    UIPanel Daily;
    UIPanel TimeOut;
    UIPanel TopPanel;
    UIPanel MenuBar;
    UIPanel Intro;
    UIPanel RenralorStudio;
    UIPanel PuppetSoccer;

    UIButton PlayButton1Right;
    UIButton PlayButton1Left;
    UIButton PlayButton2Right;
    UIButton PlayButton2Left;

    AudioSource[] audios;

    public UILabel score;
    GameObject[] Loadingitems;
    UILabel BotName;
    UILabel BotCountry;
    GameObject Case;
    UIButton PauseButton;

    GameObject[] BG;

    /// <summary>
    /// Stopped and started around every pause. Its active flag and StartRoutine/StopRoutine are
    /// always changed together in this class.
    /// </summary>
    BotInteligence botControl;
    
    public Settings setting;

    /// <summary>
    /// Awake runs before Start, so the character objects, the ball and the panel references found
    /// here are ready for Start and for any later StartGame call.
    /// </summary>
    void Awake()
    {
        setting = new Settings();
        gameObject.AddComponent<ApiCall>();
        gameObject.AddComponent<GameUser>();

        player1Obj = GameObject.Find("SagPlayer1");
        player2Obj = GameObject.Find("SagPlayer2");
        Bot1Obj = GameObject.Find("Bot1");
        Bot2Obj = GameObject.Find("Bot2");

        player1 = player1Obj.GetComponent<PlayerSag>();
        player2 = player2Obj.GetComponent<PlayerSag>();
        bot1 = Bot1Obj.GetComponent<PlayerSol>();
        bot2 = Bot2Obj.GetComponent<PlayerSol>();
                
        // The ball is made kinematic and hidden until the countdown releases it, so physics cannot
        // move it before a match.
        ball.GetComponent<Rigidbody2D>().isKinematic = true;
        ballStart = ball.GetComponent<Transform>().position;
        ball.SetActive(false);

        SignUp = GameObject.Find(UICompObj).GetComponent<UIComponents>().SignUp;
        SignIn = GameObject.Find(UICompObj).GetComponent<UIComponents>().SignIn;
        JoinRoom = GameObject.Find(UICompObj).GetComponent<UIComponents>().JoinRoom;
        Main = GameObject.Find(UICompObj).GetComponent<UIComponents>().Main;
        GamePlay = GameObject.Find(UICompObj).GetComponent<UIComponents>().GamePlay;
        Profile = GameObject.Find(UICompObj).GetComponent<UIComponents>().Profile;
        Top50Panel = GameObject.Find(UICompObj).GetComponent<UIComponents>().Top50Panel;
        Customize = GameObject.Find(UICompObj).GetComponent<UIComponents>().Customize;
        CreateRoom = GameObject.Find(UICompObj).GetComponent<UIComponents>().CreateRoom;
        Settings = GameObject.Find(UICompObj).GetComponent<UIComponents>().Settings;
        Statistics = GameObject.Find(UICompObj).GetComponent<UIComponents>().Statistics;
        Who = GameObject.Find(UICompObj).GetComponent<UIComponents>().Who;
        BG = GameObject.Find(UICompObj).GetComponent<UIComponents>().BG;
        audios = GameObject.Find("Audios").GetComponent<Audios>().audios;
        Wait = GameObject.Find(UICompObj).GetComponent<UIComponents>().Wait;
        GameEnd = GameObject.Find(UICompObj).GetComponent<UIComponents>().GameEnd;
        Shopping = GameObject.Find(UICompObj).GetComponent<UIComponents>().Shopping;
        Daily = GameObject.Find(UICompObj).GetComponent<UIComponents>().Daily;
        TimeOut = GameObject.Find(UICompObj).GetComponent<UIComponents>().TimeOuT;
        TopPanel = GameObject.Find(UICompObj).GetComponent<UIComponents>().TopPanel;
        MenuBar = GameObject.Find(UICompObj).GetComponent<UIComponents>().MenuBar;
        Intro = GameObject.Find(UICompObj).GetComponent<UIComponents>().Intro;
        RenralorStudio = GameObject.Find(UICompObj).GetComponent<UIComponents>().RenralorStudio;
        PuppetSoccer = GameObject.Find(UICompObj).GetComponent<UIComponents>().PuppetSoccer;

        PlayButton1Right = GameObject.Find(UICompObj).GetComponent<UIComponents>().PlayButton1Right;
        PlayButton1Left = GameObject.Find(UICompObj).GetComponent<UIComponents>().PlayButton1Left;
        PlayButton2Right = GameObject.Find(UICompObj).GetComponent<UIComponents>().PlayButton2Right;
        PlayButton2Left = GameObject.Find(UICompObj).GetComponent<UIComponents>().PlayButton2Left;

        BotName = GameObject.Find(UICompObj).GetComponent<UIComponents>().BotName;
        BotCountry = GameObject.Find(UICompObj).GetComponent<UIComponents>().BotCountry;
        Case = GameObject.Find(UICompObj).GetComponent<UIComponents>().Case;
        PauseButton = GameObject.Find(UICompObj).GetComponent<UIComponents>().PauseButton;
        BG = GameObject.Find(UICompObj).GetComponent<UIComponents>().BG;
        Loadingitems = GameObject.Find(UICompObj).GetComponent<UIComponents>().Loadingitems;
    }

    void Start()
    {
        // These references come from the UIControl on "UI Root" and are read in Start rather than
        // Awake, after every Awake has run.
        user = GameObject.Find("UI Root").GetComponent<UIControl>().user;
        GoalLogo = GameObject.Find("UI Root").GetComponent<UIControl>().GoalLogo;
        OutLogo = GameObject.Find("UI Root").GetComponent<UIControl>().OutLogo;
        WonLogo = GameObject.Find("UI Root").GetComponent<UIControl>().WonLogo;
        LostLogo = GameObject.Find("UI Root").GetComponent<UIControl>().LostLogo;
        ReadyLogo = GameObject.Find("UI Root").GetComponent<UIControl>().ReadyLogo;
        StartLogo = GameObject.Find("UI Root").GetComponent<UIControl>().StartLogo;
        Loadingitems = GameObject.Find(UICompObj).GetComponent<UIComponents>().Loadingitems;

        player1end = player1Obj.GetComponent<Transform>().position;
        player2end = player2Obj.GetComponent<Transform>().position;
        bot1end = Bot1Obj.GetComponent<Transform>().position;
        bot2end = Bot2Obj.GetComponent<Transform>().position;

        // The user's characters start on the positive x side and the bots on the negative side.
        player1start = new Vector3(9f, -1.5f, 0f);
        player2start = new Vector3(1.7f, -1.5f, 0f);
        bot1start = new Vector3(-9.28f, -1.5f, 0f);
        bot2start = new Vector3(-1.8f, -1.5f, 0f);

        audios = GameObject.Find("Audios").GetComponent<Audios>().audios;

        botControl = gameObject.GetComponent<BotInteligence>();
    }

    /// <summary>
    /// Rebuilds a kickoff: the user's characters release their right-side control, all four
    /// characters are reset, moved to their start positions and reset again, and then everyone is
    /// repainted.
    /// </summary>
    void SpawnChars()
    {
        player1.ReleaseRight();
        player2.ReleaseRight();
        player1.Reset();
        player2.Reset();
        bot1.Reset();
        bot2.Reset();

        player1Obj.GetComponent<Transform>().position = player1start;
        player2Obj.GetComponent<Transform>().position = player2start;
        Bot1Obj.GetComponent<Transform>().position = bot1start;
        Bot2Obj.GetComponent<Transform>().position = bot2start;

        player1.Reset();
        player2.Reset();
        bot1.Reset();
        bot2.Reset();

        getUserColorForChars();
    }

    /// <summary>
    /// Entry point for a match. WhoBot must be set first, because its name and country fill the
    /// labels and ConnectEnum branches on it.
    /// </summary>
    public void StartGame()
    {
        GoalLogo.SetActive(false);
        OutLogo.SetActive(false);
        BotName.text = WhoBot.name;
        BotCountry.text = WhoBot.Country;
        
        // The exit flag on UIControl is cleared so the new match does not begin already marked as
        // exited.
        GameObject.Find("UI Root").GetComponent<UIControl>().exit = false;
        playerscore = 0;
        botscore = 0;
        // The label shows the bot score first, so botscore 1 and playerscore 2 read "1 - 2".
        score.text = botscore + " - " + playerscore;
        // Both latches open before the coroutine starts, so AfterGoal and AfterOut can already act
        // during the countdown.
        goalOn = true;
        outOn = true;
        StartCoroutine(ConnectEnum());
    }

    /// <summary>
    /// Stops the bot first so it cannot act while the characters and the ball are being moved.
    /// </summary>
    public void EndGame()
    {
        botControl.active = false;
        botControl.StopRoutine();

        // Only goalOn is closed here. outOn keeps whatever value it had.
        goalOn = false;

        player1.Reset();
        player2.Reset();
        bot1.Reset();
        bot2.Reset();

        player1Obj.GetComponent<Transform>().position = player1end;
        player2Obj.GetComponent<Transform>().position = player2end;
        Bot1Obj.GetComponent<Transform>().position = bot1end;
        Bot2Obj.GetComponent<Transform>().position = bot2end;

        player1.Reset();
        player2.Reset();
        bot1.Reset();
        bot2.Reset();

        ball.SetActive(false);
        ball.GetComponent<Rigidbody2D>().isKinematic = true;
        ball.GetComponent<Transform>().position = ballStart;
        ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        // The final scores are copied to UIControl before its EndGame runs, so they are already in
        // place when it is called.
        GameObject.Find("UI Root").GetComponent<UIControl>().botscore = botscore;
        GameObject.Find("UI Root").GetComponent<UIControl>().playerscore = playerscore;

        WonLogo.SetActive(false);
        LostLogo.SetActive(false);

        GamePlay.alpha = 0;

        GameObject.Find("UI Root").GetComponent<UIControl>().EndGame();
    }

    /// <summary>
    /// Counts at most one goal per latch cycle. With both flags set, only BotGoal counts because of
    /// the else-if, and both flags are cleared afterwards either way.
    /// </summary>
    public void AfterGoal()
    {
        if (goalOn == true)
        {
            goalOn = false;
            // Closing outOn as well keeps an out during the goal pause from starting a second
            // respawn coroutine.
            outOn = false;
            if (BotGoal == true)
            {
                playerscore++;
            }
            else if (PlayerGoal == true)
            {
                botscore++;
            }

            BotGoal = false;
            PlayerGoal = false;
            score.text = botscore + " - " + playerscore;

            StartCoroutine(AfterGoalEnum());
        }
    }

    /// <summary>
    /// Only the first call per latch cycle starts AfterOutEnum. Later calls do nothing until a
    /// respawn coroutine reopens outOn.
    /// </summary>
    public void AfterOut()
    {
        if (outOn == true)
        {
            outOn = false;
            StartCoroutine(AfterOutEnum());
        }
    }

    /// <summary>
    /// Paints all sprite parts of the four characters. The user's colors come from
    /// ColorIO.DiscToString with character index 1 or 2 and a body part, and the bots' colors come
    /// from WhoBot.
    /// </summary>
    void getUserColorForChars()
    {
        CharsInfo Char = GameObject.Find("Chars").GetComponent<CharsInfo>();

        Color char1Hair = ColorIO.StringToStruct(ColorIO.DiscToString(1, typePlayer.Hair));
        Color char2Hair = ColorIO.StringToStruct(ColorIO.DiscToString(2, typePlayer.Hair));
        Color char1Eye = ColorIO.StringToStruct(ColorIO.DiscToString(1, typePlayer.Eye));
        Color char2Eye = ColorIO.StringToStruct(ColorIO.DiscToString(2, typePlayer.Eye));
        Color char1Skin = ColorIO.StringToStruct(ColorIO.DiscToString(1, typePlayer.Skin));
        Color char2Skin = ColorIO.StringToStruct(ColorIO.DiscToString(2, typePlayer.Skin));
        Color char1Tshirt = ColorIO.StringToStruct(ColorIO.DiscToString(1, typePlayer.TShirt));
        Color char2Tshirt = ColorIO.StringToStruct(ColorIO.DiscToString(2, typePlayer.TShirt));
        Color char1Short = ColorIO.StringToStruct(ColorIO.DiscToString(1, typePlayer.Short));
        Color char2Short = ColorIO.StringToStruct(ColorIO.DiscToString(2, typePlayer.Short));
        Color char1Boot = ColorIO.StringToStruct(ColorIO.DiscToString(1, typePlayer.Boot));
        Color char2Boot = ColorIO.StringToStruct(ColorIO.DiscToString(2, typePlayer.Boot));

        // The loop bound is the length of the Sablon array, while the loop indexes the Player
        // array, so each Player array must be at least as long as its Sablon array. The Bot loops
        // below follow the same rule.
        for (int i = 0; i < Char.HairSablon1.Length; i++)
        {
            Char.HairPlayer1[i].GetComponent<SpriteRenderer>().color = char1Hair;
        }
        for (int i = 0; i < Char.HairSablon2.Length; i++)
        {
            Char.HairPlayer2[i].GetComponent<SpriteRenderer>().color = char2Hair;
        }
        Char.EyePlayer1.GetComponent<SpriteRenderer>().color = char1Eye;
        Char.EyePlayer2.GetComponent<SpriteRenderer>().color = char2Eye;

        for (int i = 0; i < Char.SkinSablon1.Length; i++)
        {
            Char.SkinPlayer1[i].GetComponent<SpriteRenderer>().color = char1Skin;
        }
        for (int i = 0; i < Char.SkinSablon2.Length; i++)
        {
            Char.SkinPlayer2[i].GetComponent<SpriteRenderer>().color = char2Skin;
        }
        for (int i = 0; i < Char.TsirtSablon1.Length; i++)
        {
            Char.TsirtPlayer1[i].GetComponent<SpriteRenderer>().color = char1Tshirt;
        }
        for (int i = 0; i < Char.TsirtSablon2.Length; i++)
        {
            Char.TsirtPlayer2[i].GetComponent<SpriteRenderer>().color = char2Tshirt;
        }
        for (int i = 0; i < Char.ShortSablon1.Length; i++)
        {
            Char.ShortPlayer1[i].GetComponent<SpriteRenderer>().color = char1Short;
        }
        for (int i = 0; i < Char.ShortSablon2.Length; i++)
        {
            Char.ShortPlayer2[i].GetComponent<SpriteRenderer>().color = char2Short;
        }
        for (int i = 0; i < Char.BootSablon1.Length; i++)
        {
            Char.BootPlayer1[i].GetComponent<SpriteRenderer>().color = char1Boot;
        }
        for (int i = 0; i < Char.BootSablon2.Length; i++)
        {
            Char.BootPlayer2[i].GetComponent<SpriteRenderer>().color = char2Boot;
        }


        // For an opponent named "BOT" the bot sprites keep whatever colors they already had.
        if (WhoBot.name != "BOT")
        {
            for (int i = 0; i < Char.HairSablon1.Length; i++)
            {
                Char.HairBot1[i].GetComponent<SpriteRenderer>().color = WhoBot.Char1Hair;
            }
            for (int i = 0; i < Char.HairSablon2.Length; i++)
            {
                Char.HairBot2[i].GetComponent<SpriteRenderer>().color = WhoBot.Char2Hair;
            }
            Char.EyeBot1.GetComponent<SpriteRenderer>().color = WhoBot.Char1Eye;
            Char.EyeBot2.GetComponent<SpriteRenderer>().color = WhoBot.Char2Eye;

            for (int i = 0; i < Char.SkinSablon1.Length; i++)
            {
                Char.SkinBot1[i].GetComponent<SpriteRenderer>().color = WhoBot.Char1Skin;
            }
            for (int i = 0; i < Char.SkinSablon2.Length; i++)
            {
                Char.SkinBot2[i].GetComponent<SpriteRenderer>().color = WhoBot.Char2Skin;
            }
            for (int i = 0; i < Char.TsirtSablon1.Length; i++)
            {
                Char.TsirtBot1[i].GetComponent<SpriteRenderer>().color = WhoBot.Char1Tsirt;
            }
            for (int i = 0; i < Char.TsirtSablon2.Length; i++)
            {
                Char.TsirtBot2[i].GetComponent<SpriteRenderer>().color = WhoBot.Char2Tsirt;
            }
            for (int i = 0; i < Char.ShortSablon1.Length; i++)
            {
                Char.ShortBot1[i].GetComponent<SpriteRenderer>().color = WhoBot.Char1Short;
            }
            for (int i = 0; i < Char.ShortSablon2.Length; i++)
            {
                Char.ShortBot2[i].GetComponent<SpriteRenderer>().color = WhoBot.Char2Short;
            }
            for (int i = 0; i < Char.BootSablon1.Length; i++)
            {
                Char.BootBot1[i].GetComponent<SpriteRenderer>().color = WhoBot.Char1Boot;
            }
            for (int i = 0; i < Char.BootSablon2.Length; i++)
            {
                Char.BootBot2[i].GetComponent<SpriteRenderer>().color = WhoBot.Char2Boot;
            }
        }
    }

    /// <summary>
    /// Sets every cached panel to alpha 0. setPanel relies on this to start from a blank screen.
    /// </summary>
    void AllUIOFF()
    {
        SignUp.alpha = 0;
        SignIn.alpha = 0;
        JoinRoom.alpha = 0;
        Main.alpha = 0;
        GamePlay.alpha = 0;
        Profile.alpha = 0;
        Top50Panel.alpha = 0;
        Customize.alpha = 0;
        CreateRoom.alpha = 0;
        Settings.alpha = 0;
        Statistics.alpha = 0;
        Who.alpha = 0;
        Wait.alpha = 0;
        Shopping.alpha = 0;
        GameEnd.alpha = 0;
        Daily.alpha = 0;
        TimeOut.alpha = 0;
        MenuBar.alpha = 0;
        TopPanel.alpha = 0;
        Intro.alpha = 0;
        RenralorStudio.alpha = 0;
        PuppetSoccer.alpha = 0;
    }

    /// <summary>
    /// Shows one panel, then picks the background, loading items and header from the panels'
    /// alphas. For example, setPanel(Main) leaves Main at alpha 1, turns on only BG[0], turns off
    /// all loading items, and sets TopPanel and Statistics to 1.
    /// </summary>
    void setPanel(UIPanel panel)
    {
        AllUIOFF();

        panel.alpha = 1;

        // The gameplay view uses BG[1] to BG[4]. Every other panel starts from BG[0] alone.
        if (GamePlay.alpha == 1)
        {
            BG[0].SetActive(false);
            BG[5].SetActive(false);
            BG[1].SetActive(true);
            BG[2].SetActive(true);
            BG[3].SetActive(true);
            BG[4].SetActive(true);
        }
        else
        {
            BG[0].SetActive(true);
            BG[5].SetActive(false);
            BG[1].SetActive(false);
            BG[2].SetActive(false);
            BG[3].SetActive(false);
            BG[4].SetActive(false);
        }
        // This check runs after the gameplay branch and overrides it, so Wait and CreateRoom show
        // only BG[5].
        if (Wait.alpha == 1)
        {
            BG[0].SetActive(false);
            BG[5].SetActive(true);
            BG[1].SetActive(false);
            BG[2].SetActive(false);
            BG[3].SetActive(false);
            BG[4].SetActive(false);
        }
        else if (CreateRoom.alpha == 1)
        {
            BG[0].SetActive(false);
            BG[5].SetActive(true);
            BG[1].SetActive(false);
            BG[2].SetActive(false);
            BG[3].SetActive(false);
            BG[4].SetActive(false);
        }

        // Loadingitems[0] and [1] follow the Wait panel, and Loadingitems[2] follows the
        // CreateRoom panel.
        if (Wait.alpha > 0)
        {
            Loadingitems[0].SetActive(true);
            Loadingitems[1].SetActive(true);
        }
        else
        {
            Loadingitems[0].SetActive(false);
            Loadingitems[1].SetActive(false);
        }

        if (CreateRoom.alpha > 0)
        {
            Loadingitems[2].SetActive(true);
        }
        else
        {
            Loadingitems[2].SetActive(false);
        }

        // The sign-in, opponent, wait, gameplay, timeout and intro screens hide the header.
        // MenuBar stays at 0 in both branches because AllUIOFF already cleared it.
        if(SignUp.alpha != 0 || SignIn.alpha != 0 || Who.alpha != 0 || Wait.alpha != 0 || GamePlay.alpha != 0 || TimeOut.alpha == 1 || Intro.alpha == 1)
        {
            MenuBar.alpha = 0;
            TopPanel.alpha = 0;
        }
        else
        {
            TopPanel.alpha = 1;
            Statistics.alpha = 1;
        }
    }

    /// <summary>
    /// A named opponent first gets the Wait panel. Random.Range with int arguments excludes the
    /// maximum, so the wait lasts a whole 3, 4, 5 or 6 seconds.
    /// </summary>
    IEnumerator ConnectEnum()
    {
        if(WhoBot.name != "BOT")
        {
            setPanel(Wait);
            yield return new WaitForSeconds(UnityEngine.Random.Range(3,7));
        }

        setPanel(GamePlay);
        // Pause and play buttons stay disabled until StartGameCounter releases the ball.
        PauseButton.isEnabled = false;
        PlayButton1Left.isEnabled = false;
        PlayButton1Right.isEnabled = false;
        PlayButton2Left.isEnabled = false;
        PlayButton2Right.isEnabled = false;

        SpawnChars();
        StartCoroutine(StartGameCounter());
    }

    /// <summary>
    /// Opening countdown: Ready for 2 seconds, then Start for 2 seconds, then the ball is freed.
    /// </summary>
    IEnumerator StartGameCounter()
    {
        if(setting.Music == true)
        {
            // The sound plays only when Music is on, but the Stop call further down runs either
            // way.
            audios[10].Play();
        }

        StartLogo.SetActive(false);
        ReadyLogo.SetActive(true);
        yield return new WaitForSeconds(2f);
        ReadyLogo.SetActive(false);
        StartLogo.SetActive(true);
        yield return new WaitForSeconds(2f);
        StartLogo.SetActive(false);
        // The ball is positioned and its velocity zeroed while it is kinematic, so leftover motion
        // from the last play is gone before physics takes over.
        ball.GetComponent<Rigidbody2D>().isKinematic = true;
        ball.GetComponent<Transform>().position = ballStart;
        ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

        ball.SetActive(true);
        

        ball.GetComponent<Rigidbody2D>().isKinematic = false;
        PlayButton1Left.isEnabled = true;
        PlayButton1Right.isEnabled = true;
        PlayButton2Left.isEnabled = true;
        PlayButton2Right.isEnabled = true;
        PauseButton.isEnabled = true;

        // The bot is enabled only after the ball is live and the buttons are on.
        botControl.active = true;

        audios[10].Stop();
        botControl.StartRoutine();
    }

    /// <summary>
    /// Pauses for 2 seconds after a goal, then either ends the match or respawns with a shorter
    /// 1-second Ready and 1-second Start countdown.
    /// </summary>
    IEnumerator AfterGoalEnum()
    {
        botControl.active = false;
        botControl.StopRoutine();

        PauseButton.isEnabled = false;
        PlayButton1Left.isEnabled = false;
        PlayButton1Right.isEnabled = false;
        PlayButton2Left.isEnabled = false;
        PlayButton2Right.isEnabled = false;
        if (setting.Music == true)
        {
            audios[10].Play();
        }

        GoalLogo.SetActive(true);

        yield return new WaitForSeconds(2f);

        // Only named opponents end at 5 goals. Against "BOT" the match goes on past 5, so neither
        // condition ends it here. After EndGame, goalOn and outOn stay false.
        if (playerscore == 5 || botscore == 5)
        {
            if(WhoBot.name != "BOT")
            {
                // In this branch GoalLogo stays visible. StartGame hides it for the next match.
                EndGame();
                yield break;
            }
        }

        GoalLogo.SetActive(false);

        // Every character goes back to its kickoff position before the countdown.
        SpawnChars();
        ReadyLogo.SetActive(true);
        yield return new WaitForSeconds(1f);
        ReadyLogo.SetActive(false);
        StartLogo.SetActive(true);
        yield return new WaitForSeconds(1f);
        StartLogo.SetActive(false);
        ball.GetComponent<Rigidbody2D>().isKinematic = true;
        ball.GetComponent<Transform>().position = ballStart;
        ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        ball.SetActive(true);
        ball.GetComponent<Rigidbody2D>().isKinematic = false;
        PlayButton1Left.isEnabled = true;
        PlayButton1Right.isEnabled = true;
        PlayButton2Left.isEnabled = true;
        PlayButton2Right.isEnabled = true;
        PauseButton.isEnabled = true;

        audios[10].Stop();
        // Both latches reopen only after the ball is live again, so goals and outs during the
        // pause are ignored.
        outOn = true;
        goalOn = true;

        botControl.active = true;
        botControl.StartRoutine();
    }

    /// <summary>
    /// Out sequence: play stops, OutLogo shows for 2 seconds, then the same respawn and 1-second
    /// countdowns as after a goal. The score is not changed.
    /// </summary>
    IEnumerator AfterOutEnum()
    {
        botControl.active = false;
        botControl.StopRoutine();

        PauseButton.isEnabled = false;
        PlayButton1Left.isEnabled = false;
        PlayButton1Right.isEnabled = false;
        PlayButton2Left.isEnabled = false;
        PlayButton2Right.isEnabled = false;

        // Closing goalOn keeps a goal during the out pause from being counted.
        goalOn = false;
        if (setting.Music == true)
        {
            audios[10].Play();
        }
        OutLogo.SetActive(true);

        yield return new WaitForSeconds(2f);

        OutLogo.SetActive(false);

        SpawnChars();
        ReadyLogo.SetActive(true);
        yield return new WaitForSeconds(1f);
        ReadyLogo.SetActive(false);
        StartLogo.SetActive(true);
        yield return new WaitForSeconds(1f);
        StartLogo.SetActive(false);
        ball.GetComponent<Rigidbody2D>().isKinematic = true;
        ball.GetComponent<Transform>().position = ballStart;
        ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        ball.SetActive(true);
        ball.GetComponent<Rigidbody2D>().isKinematic = false;
        PlayButton1Left.isEnabled = true;
        PlayButton1Right.isEnabled = true;
        PlayButton2Left.isEnabled = true;
        PlayButton2Right.isEnabled = true;
        PauseButton.isEnabled = true;

        audios[10].Stop();
        // Reopening both latches lets the next goal or out be handled.
        outOn = true;
        goalOn = true;

        botControl.active = true;
        botControl.StartRoutine();
    }
}
