/*
 * Runs the game's whole menu and match interface from one MonoBehaviour. It shows one UIPanel at a
 * time by setting its alpha, routes button events, and starts coroutines that wait on request
 * slots in GameUser.ApiMessage and ApiMsg.Api before they move on. Awake collects every widget
 * from the UIComponents object and detects a first run through PlayerPrefs. Start then launches
 * the intro, the repeating internet check and the rate prompt, and the intro uses the stored
 * registration status to sign the user in, continue anonymously or treat the run as first.
 * ApiButtonOn acts as a shared lock: request buttons clear it and the coroutine that ends the
 * request sets it back. Match results flow through EndGameEnum, which turns playerscore and
 * botscore into score changes saved through GameUser.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

public class UIControl : MonoBehaviour
{
	//variables int, bool, string, array
	//Strings
	string rateText = "If you enjoy, please take a moment to rate Puppet Soccer. Thanks for your support!"; //android rate
	string GooglePlayBundle = "YOUR_GOOGLE_PLAY_PACKAGE_ID";//android rate
	/// <summary>
	/// Prefix of the store link: RateUs_Rate appends GooglePlayBundle before opening it, while
	/// RateUsDialog passes it on its own.
	/// </summary>
	string rateUrl = "market://details?id=";//android rate
	/// <summary>
	/// PlayerPrefs key and value whose match marks that the app has run before; Awake and
	/// ReturnStatus compare against them, and Status writes them.
	/// </summary>
	private string ilk = "ilk";//android
	private string ilkValue = "ilkgiris";//android
	/// <summary>
	/// PlayerPrefs key and value that ReturnStatus reads as a registered user; Status writes
	/// regValue only for status.reged.
	/// </summary>
	private string registered = "register";//android
	private string regValue = "reged";//android
	/// <summary>
	/// While true and a user is signed in, Update reads the inventory again; it is cleared only
	/// after a non-empty inventory has been read.
	/// </summary>
	private bool itemset = true;
	/// <summary>
	/// Guards the Escape key so that only one exit dialog is open; ExitDialogClose sets it back on
	/// either answer.
	/// </summary>
	private bool exitbutton = true;
	/// <summary>
	/// Score change of the last match, computed in EndGameEnum and reused by CaseClick for the ad
	/// bonus.
	/// </summary>
	private int totalscore;
	/// <summary>
	/// Becomes true when IntroEnum ends; the sign-in and status coroutines wait for it before they
	/// show Main.
	/// </summary>
	private bool intro;
	/// <summary>
	/// True while no WaitTimeCheck is pending; Update clears it before it starts one.
	/// </summary>
	private bool waittime = true;
	/// <summary>
	/// While true, connection errors are ignored, pausing also stops the bot, and EndGameEnum skips
	/// scoring.
	/// </summary>
	private bool training = false; //training and match
	/// <summary>
	/// Number of bot lists waitJoinRoom has loaded since the last Join Room or Rematch press;
	/// timeOutEnum stops refreshing at 7.
	/// </summary>
	private int JoinRoomCount = 0;
	/// <summary>
	/// Set by Day when a consecutive day was rewarded; DailyEnum shows the Daily panel only in that
	/// case.
	/// </summary>
	private bool dayOn;
	/// <summary>
	/// Each button that sends a request clears this flag, and the coroutine or error handler that
	/// ends the request sets it back to true.
	/// </summary>
	private bool ApiButtonOn;//all api button
	/// <summary>
	/// Stays true while the create-room wait is live; leaving the CreateRoom panel clears it, so
	/// waitCreateRoom does not start the match.
	/// </summary>
	private bool createRoomBack;//createroom
	/// <summary>
	/// True once a registered user is signed in; the room, leaderboard and profile buttons show the
	/// register dialog while it is false.
	/// </summary>
	private bool getteduser;
	private bool CaseOpen;//cases
	/// <summary>
	/// Set by Update from the inventory: ShowBuyAds is false when item 101 is owned and
	/// ShowBuyDouble is false when item 102 is owned. EndGameEnum doubles a won match only when
	/// ShowBuyDouble is false.
	/// </summary>
	private bool ShowBuyAds;//noads
	private bool ShowBuyDouble;//double
	private bool ShowBuyDoubleEndGame;//double
	/// <summary>
	/// Set when the player leaves a running match; EndGameEnum then books a fixed -5 and clears it.
	/// </summary>
	public bool exit;//exit question
	/// <summary>
	/// Launch counter mirrored from the count key in PlayerPrefs; Start shows the rate prompt when
	/// it is a multiple of 7.
	/// </summary>
	private int joincount;//rate
	private bool rateus;//rate
	/// <summary>
	/// Result of the last InternetEnum check; while it is true, request buttons call ConnError
	/// instead of sending anything.
	/// </summary>
	private bool conerror;
	/// <summary>
	/// Goals of the current match. They are written from outside this class and read by
	/// EndGameEnum.
	/// </summary>
	[HideInInspector]public int playerscore;
	[HideInInspector]public int botscore;
	/// <summary>
	/// Lets a pending timeOutEnum act when it wakes; crossingUI and Timeout_Ok clear it to cancel
	/// that action.
	/// </summary>
	[HideInInspector]public bool timeOut;
	private ApiCall Apicall;//api
	private Controller controller;
	/// <summary>
	/// The two controlled players. With TwoButton off, the first button pair moves both of them.
	/// </summary>
	private PlayerSag player1;//button navigation
	private PlayerSag player2;//button navigation
	/// <summary>
	/// Local copy of the signed-in profile and of the twelve character colours, refreshed from
	/// GameUser after each sign-in and from ColorIO by getUserColorForChars.
	/// </summary>
	public UserInfo user; // save and get info
	private GameUser GameUser;
	public Settings Setting; // save and get info
	private bool settingbool;
	//customize
	private bool customize;
	/// <summary>
	/// char1 and char2 choose which character the colour picker edits; colorAssign rebuilds the six
	/// part flags below from the toggles.
	/// </summary>
	private bool char1;
	private bool char2;
	private bool hair;
	private bool eye;
	private bool skin;
	private bool tshirt;
	private bool Shortt;
	private bool boot;
	/// <summary>
	/// Name of the scene object whose UIComponents component supplies every widget reference that
	/// Awake copies.
	/// </summary>
	private string UICompObj = "UIComponents";
	//UIInput
	private UIInput SignUpUsername;
	private UIInput SignUpPassword;
	private UIInput SignUpMail;
	private UIInput SignInUsername;
	private UIInput SignInPassword;
	private UIToggle UserAgreement;
	private UILabel AgreementLabel;
	private UIInput ProfileUsername;
	private UIInput ProfilePassword;
	private UIInput ProfileMail;
	private UIColorPicker ColorPicker;
	//UIPrefabs
	private UnityEngine.GameObject Top50Item;
	private UnityEngine.GameObject RoomPlayerItem1;
	private UnityEngine.GameObject RoomPlayerItem2;
	private UnityEngine.GameObject RoomPlayerItem3;
	private UnityEngine.GameObject RoomPlayerItem4;
	//UIPrefabs
	private UILabel RoomPlayer1NameLabel;
	private UILabel RoomPlayer2NameLabel;
	private UILabel RoomPlayer3NameLabel;
	private UILabel RoomPlayer4NameLabel;
	private UILabel RoomPlayer1CountryLabel;
	private UILabel RoomPlayer2CountryLabel;
	private UILabel RoomPlayer3CountryLabel;
	private UILabel RoomPlayer4CountryLabel;
	//UILabel
	private UILabel Score;
	/// <summary>
	/// Match overlays exposed to other scripts; EndGameEnum turns WonLogo or LostLogo on.
	/// </summary>
	[HideInInspector]public UnityEngine.GameObject GoalLogo;
	[HideInInspector]public UnityEngine.GameObject OutLogo;
	[HideInInspector]public UnityEngine.GameObject WonLogo;
	[HideInInspector]public UnityEngine.GameObject LostLogo;
	[HideInInspector]public UnityEngine.GameObject ReadyLogo;
	[HideInInspector]public UnityEngine.GameObject StartLogo;
	//UILabel
	private UILabel TScore;
	private UILabel Total;
	/// <summary>
	/// Rank badges; statisticSet shows exactly one of the five according to the score band.
	/// </summary>
	private UnityEngine.GameObject Locket1;
	private UnityEngine.GameObject Locket2;
	private UnityEngine.GameObject Locket3;
	private UnityEngine.GameObject Locket4;
	private UnityEngine.GameObject Locket5;
	//TOP50
	[HideInInspector]public UserLeaderBoard[] Top50Users;
	//TOP50
	//UIPanel
	private UIPanel SignUp;
	private UIPanel SignIn;
	private UIPanel JoinRoom;
	private UIPanel Main;
	private UIPanel GamePlay;
	private UIPanel Profile;
	private UIPanel Top50Panel;
	private UIPanel Customize;
	private UIPanel CreateRoom;
	private UIPanel Settings;
	private UIPanel Statistics;
	private UIPanel Who;
	private UIPanel Wait;
	private UIPanel GameEnd;
	private UIPanel Shopping;
	private UIPanel Daily;
	private UIPanel TimeOut;
	private UIPanel TopPanel;
	private UIPanel MenuBar;
	private UIPanel Intro;
	private UIPanel BraviRia;
	private UIPanel PuppetSoccer;
	//UIPanel
	public UnityEngine.GameObject[] BG;//change bg
	/// <summary>
	/// Clip 0 plays on most button clicks, 5 on match controls, 7 on menu-bar actions and 8 on shop
	/// and bonus buttons.
	/// </summary>
	public AudioSource[] audios;//audio
	//ObjectArray
	private UnityEngine.GameObject[] tempRoomObj;
	//ObjectArray
	//UIButton
	private UIButton PlayButton1Right;
	private UIButton PlayButton1Left;
	private UnityEngine.GameObject PressButton1Right;
	private UnityEngine.GameObject PressButton1Left;
	private UIButton PlayButton2Right;
	private UIButton PlayButton2Left;
	private UnityEngine.GameObject PressButton2Right;
	private UnityEngine.GameObject PressButton2Left;
	//UIButton
	//UILabelArray
	private UILabel[] Top50Username;
	private UILabel[] Top50Score;
	private UILabel[] Top50Country;
	//UILabelArray
	private UILabel[] Days;
	private UILabel[] DaysValue;
	//UILabelArray
	//UILabel
	private UILabel GameEnd_MatchScore;
	private UILabel GameEnd_Score;
	//UILabel
	//UnityEngine.GameObjectArray
	private UnityEngine.GameObject[] Loadingitems;
	private UnityEngine.GameObject[] Effectitems;
	//UnityEngine.GameObjectArray
	//UnityEngine.GameObject
	private UnityEngine.GameObject NoBuyNoAds;
	private UnityEngine.GameObject NoBuyDouble;
	private UnityEngine.GameObject NoBuyDouble2;
	/// <summary>
	/// Reward button on the game-end panel, shown only when adsController reports an ad ready.
	/// </summary>
	private UnityEngine.GameObject Case;
	//UnityEngine.GameObject
	//UILabel
	private UILabel DoubleX;
	private UILabel ProfileUserNameLabel;
	private UILabel ProfileMailLabel;
	private UILabel WhoLabel;
	//UILabel
	private UILabel TopPanelGeneral;
	[HideInInspector]
	private AdsController adsController;
	[HideInInspector]
	private BotInteligence botController;
	[HideInInspector]
	//UIButton
	private UIButton PauseButton;
	[HideInInspector]
	public Date date;
	/// <summary>
	/// Action of the top bar's general button. setPanel picks it for the panel now open, and
	/// TopPanel_General runs it.
	/// </summary>
	private UIDelegate TopGeneralMetot;
	//Inventory
	private UIToggle Hair;
	private UIToggle Eye;
	private UIToggle Skin;
	private UIToggle Tshirt;
	private UIToggle Short;
	private UIToggle Boot;
	
	
	/// <summary>
	/// Resolves every scene reference first, then checks for a first run. If the first-run marker
	/// is missing or differs, it wipes PlayerPrefs, stores default colours and writes the default
	/// music, SFX and two-button settings. Last, it hides all panels except Intro.
	/// </summary>
	void Awake ()
	{
		user = new UserInfo ();//save and get info
		Setting = new Settings ();//save and get info	
		player1 = GameObject.Find ("SagPlayer1").GetComponent<PlayerSag> ();//button navigation
		player2 = GameObject.Find ("SagPlayer2").GetComponent<PlayerSag> ();//button navigation
		controller = GameObject.Find ("dontdestroy").GetComponent<Controller> ();
		adsController = GameObject.Find ("dontdestroy").GetComponent<AdsController> ();
		botController = GameObject.Find ("dontdestroy").GetComponent<BotInteligence> ();
		GameUser = GameObject.Find ("dontdestroy").GetComponent<GameUser> ();
		/*UIPanel*/
		SignUpUsername = GameObject.Find (UICompObj).GetComponent<UIComponents> ().SignUpUsername;//UIInput
		SignUpPassword = GameObject.Find (UICompObj).GetComponent<UIComponents> ().SignUpPassword;//UIInput
		SignUpMail = GameObject.Find (UICompObj).GetComponent<UIComponents> ().SignUpMail;//UIInput
		SignInUsername = GameObject.Find (UICompObj).GetComponent<UIComponents> ().SignInUsername;//UIInput
		SignInPassword = GameObject.Find (UICompObj).GetComponent<UIComponents> ().SignInPassword;//UIInput
		UserAgreement = GameObject.Find (UICompObj).GetComponent<UIComponents> ().UserAgreement;//UIToggle
		AgreementLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().AgreementLabel;//UILabel
		ProfileUsername = GameObject.Find (UICompObj).GetComponent<UIComponents> ().ProfileUsername;//UIInput
		ProfilePassword = GameObject.Find (UICompObj).GetComponent<UIComponents> ().ProfilePassword;//UIInput
		ProfileMail = GameObject.Find (UICompObj).GetComponent<UIComponents> ().ProfileMail;//UIInput
		ColorPicker = GameObject.Find (UICompObj).GetComponent<UIComponents> ().ColorPicker;//UIColorPicker
		Top50Item = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Top50Item;//UnityEngine.GameObject
		RoomPlayerItem1 = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayerItem1;//UnityEngine.GameObject
		RoomPlayerItem2 = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayerItem2;//UnityEngine.GameObject
		RoomPlayerItem3 = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayerItem3;//UnityEngine.GameObject
		RoomPlayerItem4 = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayerItem4;//UnityEngine.GameObject
		RoomPlayer1NameLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayer1NameLabel;//UILabel
		RoomPlayer2NameLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayer2NameLabel;//UILabel
		RoomPlayer3NameLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayer3NameLabel;//UILabel
		RoomPlayer4NameLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayer4NameLabel;//UILabel
		RoomPlayer1CountryLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayer1CountryLabel;//UILabel
		RoomPlayer2CountryLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayer2CountryLabel;//UILabel
		RoomPlayer3CountryLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayer3CountryLabel;//UILabel
		RoomPlayer4CountryLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RoomPlayer4CountryLabel;//UILabel
		Score = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Score;//UILabel
		GoalLogo = GameObject.Find (UICompObj).GetComponent<UIComponents> ().GoalLogo;//UnityEngine.GameObject
		OutLogo = GameObject.Find (UICompObj).GetComponent<UIComponents> ().OutLogo;//UnityEngine.GameObject
		WonLogo = GameObject.Find (UICompObj).GetComponent<UIComponents> ().WonLogo;//UnityEngine.GameObject
		LostLogo = GameObject.Find (UICompObj).GetComponent<UIComponents> ().LostLogo;//UnityEngine.GameObject
		ReadyLogo = GameObject.Find (UICompObj).GetComponent<UIComponents> ().ReadyLogo;//UnityEngine.GameObject
		StartLogo = GameObject.Find (UICompObj).GetComponent<UIComponents> ().StartLogo;//UnityEngine.GameObject
		TScore = GameObject.Find (UICompObj).GetComponent<UIComponents> ().TScore;//UILabel
		Total = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Total;//UILabel
		Locket1 = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Locket1;//UnityEngine.GameObject
		Locket2 = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Locket2;//UnityEngine.GameObject
		Locket3 = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Locket3;//UnityEngine.GameObject
		Locket4 = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Locket4;//UnityEngine.GameObject
		Locket5 = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Locket5;//UnityEngine.GameObject
		SignUp = GameObject.Find (UICompObj).GetComponent<UIComponents> ().SignUp;//UIPanel
		SignIn = GameObject.Find (UICompObj).GetComponent<UIComponents> ().SignIn;//UIPanel
		JoinRoom = GameObject.Find (UICompObj).GetComponent<UIComponents> ().JoinRoom;//UIPanel
		Main = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Main;//UIPanel
		GamePlay = GameObject.Find (UICompObj).GetComponent<UIComponents> ().GamePlay;//UIPanel
		Profile = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Profile;//UIPanel
		Top50Panel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Top50Panel;//UIPanel
		Customize = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Customize;//UIPanel
		CreateRoom = GameObject.Find (UICompObj).GetComponent<UIComponents> ().CreateRoom;//UIPanel
		Settings = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Settings;//UIPanel
		Statistics = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Statistics;//UIPanel
		Who = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Who;//UIPanel
		BG = GameObject.Find (UICompObj).GetComponent<UIComponents> ().BG;//UnityEngine.GameObject
		audios =	GameObject.Find ("Audios").GetComponent<Audios> ().audios;//audio
		Wait = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Wait;//UIPanel
		GameEnd = GameObject.Find (UICompObj).GetComponent<UIComponents> ().GameEnd;//UIPanel
		Shopping = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Shopping;//UIPanel
		Daily = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Daily;//UIPanel
		TimeOut = GameObject.Find (UICompObj).GetComponent<UIComponents> ().TimeOuT;//UIPanel
		TopPanel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().TopPanel;//UIPanel
		MenuBar = GameObject.Find (UICompObj).GetComponent<UIComponents> ().MenuBar;//UIPanel
		Intro = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Intro;//UIPanel
		BraviRia = GameObject.Find (UICompObj).GetComponent<UIComponents> ().RenralorStudio;//UIPanel
		PuppetSoccer = GameObject.Find (UICompObj).GetComponent<UIComponents> ().PuppetSoccer;//UIPanel
		PressButton1Right = GameObject.Find (UICompObj).GetComponent<UIComponents> ().PressButton1Right;//UnityEngine.GameObject
		PressButton1Left = GameObject.Find (UICompObj).GetComponent<UIComponents> ().PressButton1Left;//UnityEngine.GameObject
		PressButton2Right = GameObject.Find (UICompObj).GetComponent<UIComponents> ().PressButton2Right;//UnityEngine.GameObject
		PressButton2Left = GameObject.Find (UICompObj).GetComponent<UIComponents> ().PressButton2Left;//UnityEngine.GameObject
		Top50Username = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Top50Username;//UILabels
		Top50Score = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Top50Score;//UILabels
		Top50Country = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Top50Country;//UILabels
		Days = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Days;//UILabels
		DaysValue = GameObject.Find (UICompObj).GetComponent<UIComponents> ().DaysValue;//UILabels
		GameEnd_MatchScore = GameObject.Find (UICompObj).GetComponent<UIComponents> ().GameEnd_MatchScore;//UILabel
		GameEnd_Score = GameObject.Find (UICompObj).GetComponent<UIComponents> ().GameEnd_Score;//UILabel
		Loadingitems = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Loadingitems;//UnityEngine.GameObject
		Effectitems = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Effectitems;//UnityEngine.GameObject
		NoBuyNoAds = GameObject.Find (UICompObj).GetComponent<UIComponents> ().NoBuyNoAds;//UnityEngine.GameObject
		NoBuyDouble = GameObject.Find (UICompObj).GetComponent<UIComponents> ().NoBuyDouble;//UnityEngine.GameObject
		NoBuyDouble2 = GameObject.Find (UICompObj).GetComponent<UIComponents> ().NoBuyDouble2;//UnityEngine.GameObject
		Case = 	GameObject.Find (UICompObj).GetComponent<UIComponents> ().Case;//UnityEngine.GameObject
		DoubleX = GameObject.Find (UICompObj).GetComponent<UIComponents> ().DoubleX;//UILabel
		ProfileUserNameLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().ProfileUserNameLabel;//UILabel
		ProfileMailLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().ProfileMailLabel;//UILabel
		WhoLabel = GameObject.Find (UICompObj).GetComponent<UIComponents> ().WhoLabel;//UILabel
		TopPanelGeneral = GameObject.Find (UICompObj).GetComponent<UIComponents> ().TopPanelGeneral;//UILabel
		PauseButton = GameObject.Find (UICompObj).GetComponent<UIComponents> ().PauseButton;//UIButton
		Hair = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Hair;//UIToggle
		Eye =  GameObject.Find (UICompObj).GetComponent<UIComponents> ().Eye;//UIToggle
		Skin = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Skin;//UIToggle
		Tshirt = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Tshirt;//UIToggle
		Short = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Short;//UIToggle
		Boot = GameObject.Find (UICompObj).GetComponent<UIComponents> ().Boot;//UIToggle
		
		
		/*UIPanel*/
		if (PlayerPrefs.GetString (ilk) != ilkValue) {//android
			// Clears every stored key before the defaults are written, including the launch count
			// and the rate answer that Start reads.
			PlayerPrefs.DeleteAll ();//android
			setDefaultColor ();//create color for sprite
			Setting.first = true;//settings
			Setting.Music = true;//settings
			Setting.SFX = true;//settings
			Setting.TwoButton = false;//settings
			PlayerPrefs.SetString ("Music", "true");//settings
			PlayerPrefs.SetString ("SFX", "true");//settings
			PlayerPrefs.SetString ("Two", "false");//settings
			PlayerPrefs.Save ();//android
			
		} else {
			Setting.first = false;//android
		}
		// Only Intro stays visible; IntroEnum then shows the two logo panels inside it.
		SignUp.alpha = 0;//set all panel off before show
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
		Intro.alpha = 1;
		BraviRia.alpha = 0;
		PuppetSoccer.alpha = 0;
		
	}
	
	//Construct
	void Start ()
	{
		// Keeps the screen from sleeping. AllUIOFF below also hides Intro, and IntroEnum shows it
		// again on its first step.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		AllUIOFF ();//close all UIs
		itemset = true;
		exitbutton = true;
		date = new Date ();//create date
		intro = false;
		// StartCoroutine runs IntroEnum up to its first yield right here, before InternetCheck
		// starts, so its first conerror test sees the initial false and getUser is called at once.
		StartCoroutine (IntroEnum ());//introla ilgili boolleme teknigi
		ApiButtonOn = true;
		dayOn = false;
		waittime = true;
		Apicall = GameObject.Find ("dontdestroy").GetComponent<ApiCall> ();//API call control instance
		/*RATE*/
		if (PlayerPrefs.GetInt ("count") == 0) {
			// On the first launch count is 0 and joincount keeps its initial 0. Later launches
			// store count plus one, so the seventh launch stores 7.
			PlayerPrefs.SetInt ("count", 1);//android
		} else {
			joincount = PlayerPrefs.GetInt ("count");//android
			joincount++;
			PlayerPrefs.SetInt ("count", joincount);//android
		}
		// An absent or empty rate key is set to false, and rateus stays false. Any stored value
		// other than false marks the prompt as answered.
		if (PlayerPrefs.GetString ("rate") == null || PlayerPrefs.GetString ("rate") == string.Empty) {
			PlayerPrefs.SetString ("rate", "false");//android
			
		} else {
			if (PlayerPrefs.GetString ("rate") == "false") {//android
				rateus = false;
			} else {
				rateus = true;
			}
		}
		InternetCheck ();//internet control
		// Shows the rate dialog when it is unanswered and joincount is a multiple of 7, for
		// example on launches 7 and 14. The first launch also passes, because joincount is still 0
		// there.
		if (!rateus && joincount % 7 == 0) {
			StartCoroutine (RateUsEnum ());//uygunsa rate us gosterir
		}
		
		/*RATE*/
		if (Setting.TwoButton) {
			// The second button pair is shown only in two-button mode, where it drives player2
			// alone.
			PressButton2Right.SetActive (true);
			PressButton2Left.SetActive (true);
		} else {
			PressButton2Right.SetActive (false);
			PressButton2Left.SetActive (false);
		}
		TopPanelGeneral.text = string.Empty;
	}
	
	//LogIn
	private void Login ()
	{
		// Deselects both fields, copies the typed name and password into GameUser, and leaves the
		// request and its result to loginEnum.
		SignInUsername.isSelected = false;
		SignInPassword.isSelected = false;
		GameUser.UserName = SignInUsername.value;
		GameUser.Password = SignInPassword.value;
		StartCoroutine (loginEnum ());
	}
	/*GET USER*/
	private void getUser ()
	{//gameuser de GetLogged fonksiyonda cagrilir yani intro baslarken cagrilir
		// Branches on the stored status. A registered user is signed in again by SignInEnum, and
		// an anonymous one only waits for the intro to end. Any other status gets default colours
		// and is stored as first, which WaitIntro at once overwrites with anonim.
		if (ReturnStatus () == status.reged) {
			StartCoroutine (SignInEnum ());
		} else if (ReturnStatus () == status.anonim) {
			getteduser = false;
			Status (status.anonim);//status kaydeder.
			StartCoroutine (WaitIntro ());
		} else {
			getteduser = false;
			setDefaultColor ();//renkleri hazirlar
			Status (status.first);//status kaydeder.
			StartCoroutine (WaitIntro ());
		}
	}
	private void setDefaultColor ()
	{
		// Takes the current colour of the first sprite of each part (or of the single eye sprite)
		// for both player characters and both bots, and stores it through ColorIO under character
		// 1 or 2. It then repaints the templates from those stored values.
		CharsInfo tempChar = GameObject.Find ("Chars").GetComponent<CharsInfo> ();
		ColorIO.StructToDisc (tempChar.HairPlayer1[0].GetComponent<SpriteRenderer>().color, 1, typePlayer.Hair);
		ColorIO.StructToDisc (tempChar.HairPlayer2[0].GetComponent<SpriteRenderer>().color, 2, typePlayer.Hair);
		ColorIO.StructToDisc (tempChar.EyePlayer1.GetComponent<SpriteRenderer>().color, 1, typePlayer.Eye);
		ColorIO.StructToDisc (tempChar.EyePlayer2.GetComponent<SpriteRenderer>().color, 2, typePlayer.Eye);
		ColorIO.StructToDisc (tempChar.SkinPlayer1[0].GetComponent<SpriteRenderer>().color, 1, typePlayer.Skin);
		ColorIO.StructToDisc (tempChar.SkinPlayer2[0].GetComponent<SpriteRenderer>().color, 2, typePlayer.Skin);
		ColorIO.StructToDisc (tempChar.TsirtPlayer1[0].GetComponent<SpriteRenderer>().color, 1, typePlayer.TShirt);
		ColorIO.StructToDisc (tempChar.TsirtPlayer2[0].GetComponent<SpriteRenderer>().color, 2, typePlayer.TShirt);
		ColorIO.StructToDisc (tempChar.ShortPlayer1[0].GetComponent<SpriteRenderer>().color, 1, typePlayer.Short);
		ColorIO.StructToDisc (tempChar.ShortPlayer2[0].GetComponent<SpriteRenderer>().color, 2, typePlayer.Short);
		ColorIO.StructToDisc (tempChar.BootPlayer1[0].GetComponent<SpriteRenderer>().color, 1, typePlayer.Boot);
		ColorIO.StructToDisc (tempChar.BootPlayer2[0].GetComponent<SpriteRenderer>().color, 2, typePlayer.Boot);
		ColorIO.StructToDisc (tempChar.HairBot1[0].GetComponent<SpriteRenderer>().color, 1, typeBot.Hair);
		ColorIO.StructToDisc (tempChar.HairBot2[0].GetComponent<SpriteRenderer>().color, 2, typeBot.Hair);
		ColorIO.StructToDisc (tempChar.EyeBot1.GetComponent<SpriteRenderer>().color, 1, typeBot.Eye);
		ColorIO.StructToDisc (tempChar.EyeBot2.GetComponent<SpriteRenderer>().color, 2, typeBot.Eye);
		ColorIO.StructToDisc (tempChar.SkinBot1[0].GetComponent<SpriteRenderer>().color, 1, typeBot.Skin);
		ColorIO.StructToDisc (tempChar.SkinBot2[0].GetComponent<SpriteRenderer>().color, 2, typeBot.Skin);
		ColorIO.StructToDisc (tempChar.TsirtBot1[0].GetComponent<SpriteRenderer>().color, 1, typeBot.TShirt);
		ColorIO.StructToDisc (tempChar.TsirtBot2[0].GetComponent<SpriteRenderer>().color, 2, typeBot.TShirt);
		ColorIO.StructToDisc (tempChar.ShortBot1[0].GetComponent<SpriteRenderer>().color, 1, typeBot.Short);
		ColorIO.StructToDisc (tempChar.ShortBot2[0].GetComponent<SpriteRenderer>().color, 2, typeBot.Short);
		ColorIO.StructToDisc (tempChar.BootBot1[0].GetComponent<SpriteRenderer>().color, 1, typeBot.Boot);
		ColorIO.StructToDisc (tempChar.BootBot2[0].GetComponent<SpriteRenderer>().color, 2, typeBot.Boot);
		getUserColorForChars ();
		
	}
	private void colorAssign ()
	{//get color
		// Update calls this every frame, but it acts only while the Customize panel is open. The
		// toggles are checked in a fixed order, so if two were on, the earlier one (Hair before
		// Eye before Skin and so on) wins; with none on, no part is edited.
		if (customize) {
			if (Hair.value) {
				hair = true;
				eye = false;
				skin = false;
				tshirt = false;
				Shortt = false;
				boot = false;
			} else if (Eye.value) {
				hair = false;
				eye = true;
				skin = false;
				tshirt = false;
				Shortt = false;
				boot = false;
			} else if (Skin.value) {
				hair = false;
				eye = false;
				skin = true;
				tshirt = false;
				Shortt = false;
				boot = false;
			} else if (Tshirt.value) {
				hair = false;
				eye = false;
				skin = false;
				tshirt = true;
				Shortt = false;
				boot = false;
			} else if (Short.value) {
				hair = false;
				eye = false;
				skin = false;
				tshirt = false;
				Shortt = true;
				boot = false;
			} else if (Boot.value) {
				hair = false;
				eye = false;
				skin = false;
				tshirt = false;
				Shortt = false;
				boot = true;
			} else {
				hair = false;
				eye = false;
				skin = false;
				tshirt = false;
				Shortt = false;
				boot = false;
			}
			// The picker colour goes to the chosen part of character 1 or 2. With neither
			// character chosen nothing changes, but the stored colours are still written back
			// below.
			if (char1) {
				if (hair) {
					user.Char1Hair = ColorPicker.value;
				} else if (eye) {
					user.Char1Eye = ColorPicker.value;
				} else if (skin) {
					user.Char1Skin = ColorPicker.value;
				} else if (tshirt) {
					user.Char1Tsirt = ColorPicker.value;
				} else if (Shortt) {
					user.Char1Short = ColorPicker.value;
				} else if (boot) {
					user.Char1Boot = ColorPicker.value;
				}
			} else if (char2) {
				if (hair) {
					user.Char2Hair = ColorPicker.value;
				} else if (eye) {
					user.Char2Eye = ColorPicker.value;
				} else if (skin) {
					user.Char2Skin = ColorPicker.value;
				} else if (tshirt) {
					user.Char2Tsirt = ColorPicker.value;
				} else if (Shortt) {
					user.Char2Short = ColorPicker.value;
				} else if (boot) {
					user.Char2Boot = ColorPicker.value;
				}
			}
			//send color
			ColorIO.StructToDisc (user.Char1Hair, 1, typePlayer.Hair);
			ColorIO.StructToDisc (user.Char2Hair, 2, typePlayer.Hair);
			ColorIO.StructToDisc (user.Char1Eye, 1, typePlayer.Eye);
			ColorIO.StructToDisc (user.Char2Eye, 2, typePlayer.Eye);
			ColorIO.StructToDisc (user.Char1Skin, 1, typePlayer.Skin);
			ColorIO.StructToDisc (user.Char2Skin, 2, typePlayer.Skin);
			ColorIO.StructToDisc (user.Char1Tsirt, 1, typePlayer.TShirt);
			ColorIO.StructToDisc (user.Char2Tsirt, 2, typePlayer.TShirt);
			ColorIO.StructToDisc (user.Char1Short, 1, typePlayer.Short);
			ColorIO.StructToDisc (user.Char2Short, 2, typePlayer.Short);
			ColorIO.StructToDisc (user.Char1Boot, 1, typePlayer.Boot);
			ColorIO.StructToDisc (user.Char2Boot, 2, typePlayer.Boot);
			// Repaints the templates from what was just stored and reloads user from it, so the
			// preview follows the picker on every frame.
			getUserColorForChars ();
		}
		
		
	}
	private void getUserColorForChars ()
	{
		// Reads the twelve stored player colours through ColorIO, converting each from its string
		// to a Color, and paints every sprite of the template characters (the Sablon arrays) with
		// them. It then loads the same values into user so that user and storage agree.
		CharsInfo tempChar = GameObject.Find ("Chars").GetComponent<CharsInfo> ();
		Color char1Hair = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.Hair));
		Color char2Hair = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.Hair));
		Color char1Eye = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.Eye));
		Color char2Eye = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.Eye));
		Color char1Skin = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.Skin));
		Color char2Skin = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.Skin));
		Color char1Tshirt = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.TShirt));
		Color char2Tshirt = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.TShirt));
		Color char1Short = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.Short));
		Color char2Short = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.Short));
		Color char1Boot = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.Boot));
		Color char2Boot = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.Boot));
		//player
		//hair
		for (int i = 0; i < tempChar.HairSablon1.Length; i++) {
			tempChar.HairSablon1 [i].GetComponent<SpriteRenderer>().color = char1Hair;
		}
		for (int i = 0; i < tempChar.HairSablon2.Length; i++) {
			tempChar.HairSablon2 [i].GetComponent<SpriteRenderer>().color = char2Hair;
		}//eye
		tempChar.EyeSablon1.GetComponent<SpriteRenderer>().color = char1Eye;
		tempChar.EyeSablon2.GetComponent<SpriteRenderer>().color = char2Eye;//skin
		for (int i = 0; i < tempChar.SkinSablon1.Length; i++) {
			tempChar.SkinSablon1 [i].GetComponent<SpriteRenderer>().color = char1Skin;
		}
		for (int i = 0; i < tempChar.SkinSablon2.Length; i++) {
			tempChar.SkinSablon2 [i].GetComponent<SpriteRenderer>().color = char2Skin;
		}//tshirt
		for (int i = 0; i < tempChar.TsirtSablon1.Length; i++) {
			tempChar.TsirtSablon1 [i].GetComponent<SpriteRenderer>().color = char1Tshirt;
		}
		for (int i = 0; i < tempChar.TsirtSablon2.Length; i++) {
			tempChar.TsirtSablon2 [i].GetComponent<SpriteRenderer>().color = char2Tshirt;
		}//short
		for (int i = 0; i < tempChar.ShortSablon1.Length; i++) {
			tempChar.ShortSablon1 [i].GetComponent<SpriteRenderer>().color = char1Short;
		}
		for (int i = 0; i < tempChar.ShortSablon2.Length; i++) {
			tempChar.ShortSablon2 [i].GetComponent<SpriteRenderer>().color = char2Short;
		}//boot
		for (int i = 0; i < tempChar.BootSablon1.Length; i++) {
			tempChar.BootSablon1 [i].GetComponent<SpriteRenderer>().color = char1Boot;
		}
		for (int i = 0; i < tempChar.BootSablon2.Length; i++) {
			tempChar.BootSablon2 [i].GetComponent<SpriteRenderer>().color = char2Boot;
		}//player
		// user is refilled from storage, not from the locals above; the values are the same, read
		// a second time.
		user.Char1Hair = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.Hair));
		user.Char2Hair = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.Hair));
		user.Char1Eye = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.Eye));
		user.Char2Eye = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.Eye));
		user.Char1Skin = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.Skin));
		user.Char2Skin = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.Skin));
		user.Char1Tsirt = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.TShirt));
		user.Char2Tsirt = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.TShirt));
		user.Char1Short = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.Short));
		user.Char2Short = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.Short));
		user.Char1Boot = ColorIO.StringToStruct (ColorIO.DiscToString (1, typePlayer.Boot));
		user.Char2Boot = ColorIO.StringToStruct (ColorIO.DiscToString (2, typePlayer.Boot));
	}
	private void getBotColorForChars ()
	{
		// Same pattern as getUserColorForChars for the bot slots: it reads the typeBot colours for
		// bots 1 and 2 and paints every bot sprite, and user is not touched.
		CharsInfo tempChar = GameObject.Find ("Chars").GetComponent<CharsInfo> ();
		Color char1Hair = ColorIO.StringToStruct (ColorIO.DiscToString (1, typeBot.Hair));
		Color char2Hair = ColorIO.StringToStruct (ColorIO.DiscToString (2, typeBot.Hair));
		Color char1Eye = ColorIO.StringToStruct (ColorIO.DiscToString (1, typeBot.Eye));
		Color char2Eye = ColorIO.StringToStruct (ColorIO.DiscToString (2, typeBot.Eye));
		Color char1Skin = ColorIO.StringToStruct (ColorIO.DiscToString (1, typeBot.Skin));
		Color char2Skin = ColorIO.StringToStruct (ColorIO.DiscToString (2, typeBot.Skin));
		Color char1Tshirt = ColorIO.StringToStruct (ColorIO.DiscToString (1, typeBot.TShirt));
		Color char2Tshirt = ColorIO.StringToStruct (ColorIO.DiscToString (2, typeBot.TShirt));
		Color char1Short = ColorIO.StringToStruct (ColorIO.DiscToString (1, typeBot.Short));
		Color char2Short = ColorIO.StringToStruct (ColorIO.DiscToString (2, typeBot.Short));
		Color char1Boot = ColorIO.StringToStruct (ColorIO.DiscToString (1, typeBot.Boot));
		Color char2Boot = ColorIO.StringToStruct (ColorIO.DiscToString (2, typeBot.Boot));
		//bot
		//hair
		for (int i = 0; i < tempChar.HairBot1.Length; i++) {
			tempChar.HairBot1 [i].GetComponent<SpriteRenderer>().color = char1Hair;
		}
		for (int i = 0; i < tempChar.HairBot2.Length; i++) {
			tempChar.HairBot2 [i].GetComponent<SpriteRenderer>().color = char2Hair;
		}//eye
		tempChar.EyeBot1.GetComponent<SpriteRenderer>().color = char1Eye;
		tempChar.EyeBot2.GetComponent<SpriteRenderer>().color = char2Eye;//skin
		for (int i = 0; i < tempChar.SkinBot1.Length; i++) {
			tempChar.SkinBot1 [i].GetComponent<SpriteRenderer>().color = char1Skin;
		}
		for (int i = 0; i < tempChar.SkinBot2.Length; i++) {
			tempChar.SkinBot2 [i].GetComponent<SpriteRenderer>().color = char2Skin;
		}//tshirt
		for (int i = 0; i < tempChar.TsirtBot1.Length; i++) {
			tempChar.TsirtBot1 [i].GetComponent<SpriteRenderer>().color = char1Tshirt;
		}
		for (int i = 0; i < tempChar.TsirtBot2.Length; i++) {
			tempChar.TsirtBot2 [i].GetComponent<SpriteRenderer>().color = char2Tshirt;
		}//short
		for (int i = 0; i < tempChar.ShortBot1.Length; i++) {
			tempChar.ShortBot1 [i].GetComponent<SpriteRenderer>().color = char1Short;
		}
		for (int i = 0; i < tempChar.ShortBot2.Length; i++) {
			tempChar.ShortBot2 [i].GetComponent<SpriteRenderer>().color = char2Short;
		}//boot
		for (int i = 0; i < tempChar.BootBot1.Length; i++) {
			tempChar.BootBot1 [i].GetComponent<SpriteRenderer>().color = char1Boot;
		}
		for (int i = 0; i < tempChar.BootBot2.Length; i++) {
			tempChar.BootBot2 [i].GetComponent<SpriteRenderer>().color = char2Boot;
		}//bot
	}
	/*USER INFORMATION*/
	
	//Internet
	private void InternetCheck ()
	{
		// Starts the InternetEnum loop once; that loop restarts itself and keeps conerror current
		// from then on.
		StartCoroutine (InternetEnum ());//ilk calistiginda
	}
	private void ConnError ()
	{//baglanti hatasi geldiginde mesaj gosterir
		// The dialog is held back during the intro, while Wait is shown and during training. When
		// it does appear, the bot is stopped, and closing the dialog runs ConnectionError_Exit.
		if (Intro.alpha == 0 && Wait.alpha == 0 && !training) {
			GameObject.Find ("dontdestroy").GetComponent<BotInteligence>().active=false;
			AndroidMessage androidMessage = AndroidMessage.Create ("Connection Error", "Please check your internet connection");
			androidMessage.ActionComplete += ConnectionError_Exit;
		}
	}
	private void ConnectionError_Exit (AndroidDialogResult result)
	{//baglanti hatasi geldiginde basulacak tus
		if (Setting.SFX) {
			audios [0].Play ();
		}
		// During a real match the game ends as if the player had left, so EndGameEnum books the
		// exit penalty; otherwise the user returns to Main.
		if (GamePlay.alpha == 1f && !training) {
			exit = true;
			controller.EndGame ();
		} else {
			setPanel (Main);
		}
		ApiButtonOn = true;//rooma girme vb butonlarinin pasivligini cozuyor
	}
	
	//EndGame
	public void EndGame ()
	{
		// Public entry point for the end of a match; the scoring and panel changes happen in
		// EndGameEnum.
		StartCoroutine (EndGameEnum ());
	}
	
	//Date
	private void Day ()
	{
		// Grants the daily reward when the stored day number is exactly one less than today's.
		// Only day numbers are compared: a stored 14 and a current 15 count as consecutive. The
		// stored Days value, 1 to 7, sets how many labels turn green, and the reward is 20 per
		// day, so Days 3 gives 60. Any other gap restarts the streak at 1, and the same day
		// changes nothing.
		int tempDay;
		int lastDay = System.Convert.ToInt32 (PlayerPrefs.GetString ("Day"));
		if (lastDay != date.Day) {
			//new day
			if ((date.Day - lastDay) == 1) {
				//sequance day
				//setup
				if (PlayerPrefs.GetString ("Days") == "1") {
					Days [0].color = Color.green;
					DaysValue [0].color = Color.green;
					Days [1].color = Color.red;
					DaysValue [1].color = Color.red;
					Days [2].color = Color.red;
					DaysValue [2].color = Color.red;
					Days [3].color = Color.red;
					DaysValue [3].color = Color.red;
					Days [4].color = Color.red;
					DaysValue [4].color = Color.red;
					Days [5].color = Color.red;
					DaysValue [5].color = Color.red;
					Days [6].color = Color.red;
					DaysValue [6].color = Color.red;
					GameUser.Score += 20;
				} else if (PlayerPrefs.GetString ("Days") == "2") {
					Days [0].color = Color.green;
					DaysValue [0].color = Color.green;
					Days [1].color = Color.green;
					DaysValue [1].color = Color.green;
					Days [2].color = Color.red;
					DaysValue [2].color = Color.red;
					Days [3].color = Color.red;
					DaysValue [3].color = Color.red;
					Days [4].color = Color.red;
					DaysValue [4].color = Color.red;
					Days [5].color = Color.red;
					DaysValue [5].color = Color.red;
					Days [6].color = Color.red;
					DaysValue [6].color = Color.red;
					GameUser.Score += 40;
				} else if (PlayerPrefs.GetString ("Days") == "3") {
					Days [0].color = Color.green;
					DaysValue [0].color = Color.green;
					Days [1].color = Color.green;
					DaysValue [1].color = Color.green;
					Days [2].color = Color.green;
					DaysValue [2].color = Color.green;
					Days [3].color = Color.red;
					DaysValue [3].color = Color.red;
					Days [4].color = Color.red;
					DaysValue [4].color = Color.red;
					Days [5].color = Color.red;
					DaysValue [5].color = Color.red;
					Days [6].color = Color.red;
					DaysValue [6].color = Color.red;
					GameUser.Score += 60;
				} else if (PlayerPrefs.GetString ("Days") == "4") {
					Days [0].color = Color.green;
					DaysValue [0].color = Color.green;
					Days [1].color = Color.green;
					DaysValue [1].color = Color.green;
					Days [2].color = Color.green;
					DaysValue [2].color = Color.green;
					Days [3].color = Color.green;
					DaysValue [3].color = Color.green;
					Days [4].color = Color.red;
					DaysValue [4].color = Color.red;
					Days [5].color = Color.red;
					DaysValue [5].color = Color.red;
					Days [6].color = Color.red;
					DaysValue [6].color = Color.red;
					GameUser.Score += 80;
				} else if (PlayerPrefs.GetString ("Days") == "5") {
					Days [0].color = Color.green;
					DaysValue [0].color = Color.green;
					Days [1].color = Color.green;
					DaysValue [1].color = Color.green;
					Days [2].color = Color.green;
					DaysValue [2].color = Color.green;
					Days [3].color = Color.green;
					DaysValue [3].color = Color.green;
					Days [4].color = Color.green;
					DaysValue [4].color = Color.green;
					Days [5].color = Color.red;
					DaysValue [5].color = Color.red;
					Days [6].color = Color.red;
					DaysValue [6].color = Color.red;
					GameUser.Score += 100;
				} else if (PlayerPrefs.GetString ("Days") == "6") {
					Days [0].color = Color.green;
					DaysValue [0].color = Color.green;
					Days [1].color = Color.green;
					DaysValue [1].color = Color.green;
					Days [2].color = Color.green;
					DaysValue [2].color = Color.green;
					Days [3].color = Color.green;
					DaysValue [3].color = Color.green;
					Days [4].color = Color.green;
					DaysValue [4].color = Color.green;
					Days [5].color = Color.green;
					DaysValue [5].color = Color.green;
					Days [6].color = Color.red;
					DaysValue [6].color = Color.red;
					GameUser.Score += 120;
				} else if (PlayerPrefs.GetString ("Days") == "7") {
					Days [0].color = Color.green;
					DaysValue [0].color = Color.green;
					Days [1].color = Color.green;
					DaysValue [1].color = Color.green;
					Days [2].color = Color.green;
					DaysValue [2].color = Color.green;
					Days [3].color = Color.green;
					DaysValue [3].color = Color.green;
					Days [4].color = Color.green;
					DaysValue [4].color = Color.green;
					Days [5].color = Color.green;
					DaysValue [5].color = Color.green;
					Days [6].color = Color.green;
					DaysValue [6].color = Color.green;
					GameUser.Score += 140;
				}
				// After the reward, Days moves on by one and wraps from 8 back to 1. A stored 0,
				// as written after sign-up or login, matches no branch above and simply becomes 1.
				tempDay = System.Convert.ToInt32 (PlayerPrefs.GetString ("Days"));
				tempDay++;
				PlayerPrefs.SetString ("Day", date.Day.ToString ());
				if (tempDay > 7) {//set days
					PlayerPrefs.SetString ("Days", "1");
				} else {
					PlayerPrefs.SetString ("Days", tempDay.ToString ());
				}
				dayOn = true;
			} else {
				//1 gun olmadan girerse 
				PlayerPrefs.SetString ("Days", "1");
				PlayerPrefs.SetString ("Day", date.Day.ToString ());
				PlayerPrefs.SetString ("Month", date.Month.ToString ());
				dayOn = false;
			}
		} else {
			//ayni gun
			dayOn = false;
		}
		// The labels read 20 Scores for day 1 up to 140 Scores for day 7, matching the rewards
		// above.
		for (int i = 1; i < DaysValue.Length + 1; i++) {
			DaysValue [i - 1].text = (i * 20).ToString () + " Scores";
		}
		// The score, possibly raised, is copied to user and saved through GameUser, and the
		// statistics panel is refreshed.
		user.Score = GameUser.Score;
		GameUser.Save ();
		statisticSet ();
	}
	private void DayStart ()
	{
		// The daily check is skipped entirely while the connection is marked as failed.
		if (!conerror) {
			StartCoroutine (DailyEnum ());
		}
	}
	
	//register control
	private bool EmailControl (string Email)
	{
		string regx = "[a-z0-9A-Z]@[a-zA-Z0-9 ]*[.]";
		Match Match = Regex.Match (Email, regx);
		if (Match.Success) {
			return true;
		} else {
			return false;
		}
	}
	private bool PasswordControl (string Password)
	{
		// Succeeds when the text holds at least one ASCII letter or digit anywhere, so 'ab!'
		// passes and '!!!' fails.
		string regx = "[a-z0-9A-Z]";
		Match Match = Regex.Match (Password, regx);
		if (Match.Success) {
			return true;
		} else {
			return false;
		}
	}
	private bool UsernameControl (string Username)
	{
		// Same test as PasswordControl: one ASCII letter or digit anywhere in the name is enough.
		string regx = "[a-z0-9A-Z]";
		Match Match = Regex.Match (Username, regx);
		if (Match.Success) {
			return true;
		} else {
			return false;
		}
	}
	
	//Statistics
	private void statisticSet ()
	{
		// Hides the statistics panel, writes the score and match count, then shows exactly one
		// badge by score band. Under 1000 shows Locket5, 1000 to 3999 Locket4, 4000 to 8999
		// Locket3, 9000 to 19999 Locket2 (the earlier branches take the lower scores), and 20000
		// and up Locket1. A score of 5000 shows Locket3.
		Statistics.alpha = 0;
		TScore.text = user.Score.ToString ();
		Total.text = user.Total.ToString ();
		Locket1.SetActive (false);
		Locket2.SetActive (false);
		Locket3.SetActive (false);
		Locket4.SetActive (false);
		Locket5.SetActive (false);
		if (user.Score < 1000) {
			Locket5.SetActive (true);
		} else if (user.Score < 4000 && user.Score >= 1000) {
			Locket4.SetActive (true);
		} else if (user.Score < 9000 && user.Score >= 4000) {
			Locket3.SetActive (true);
		} else if (user.Score < 20000 && user.Score >= 4000) {
			Locket2.SetActive (true);
		} else if (user.Score >= 20000) {
			Locket1.SetActive (true);
		}
		Statistics.alpha = 1;
	}
	
	
	
	//Main
	private void openMain ()
	{
		setPanel (Main);
	}
	
	//Customize
	private void closeCustomize ()
	{
		// Clears the editing flags so colorAssign stops, then moves both template characters to
		// (-2.77, 49.7) and (-4.97, 49.7) and resets their motion. MenuBar_Customize makes the
		// opposite move.
		char1 = false;
		char2 = false;
		hair = false;
		eye = false;
		skin = false;
		tshirt = false;
		Shortt = false;
		boot = false;
		customize = false;
		GameObject PlayerSablon1 = GameObject.Find ("SagPlayerSablon1");
		GameObject PlayerSablon2 = GameObject.Find ("SagPlayerSablon2");
		PlayerSag playerMove1 = PlayerSablon1.GetComponent<PlayerSag> ();
		PlayerSag playerMove2 = PlayerSablon2.GetComponent<PlayerSag> ();
		PlayerSablon1.GetComponent<Transform> ().position = new Vector3 (-2.77f, 49.7f, 0f);
		PlayerSablon2.GetComponent<Transform> ().position = new Vector3 (-4.97f, 49.7f, 0f);
		playerMove1.Reset ();
		playerMove2.Reset ();
	}
	
	//UI Controls
	private void crossingUI ()
	{
		// Runs before every panel switch to wind down the panel being left. Clearing timeOut makes
		// a pending timeOutEnum do nothing when it wakes.
		if (JoinRoom.alpha != 0) {//joinroom
			timeOut = false;
			StopCoroutine (waitJoinRoom ());
			StopCoroutine (timeOutEnum ());//time outtan musait bir oda gelemyorsa ana menuye cekilir
		}
		if (Settings.alpha != 0) {//setting
			settingbool = false;
		}
		// Leaving Customize stops colour editing and puts the template characters back.
		if (Customize.alpha == 1) {//customize
			closeCustomize ();
		}
		// Clearing createRoomBack means a waitCreateRoom still in its random delay will not call
		// StartGame.
		if (CreateRoom.alpha != 0) {//create room
			createRoomBack = false;
			StopCoroutine (waitCreateRoom ());
		}
	}
	private void AllUIOFF ()
	{
		// crossingUI has to run before the panels are hidden, because it reads which panels are
		// still visible to decide what to cancel.
		crossingUI ();
		SignUp.alpha = 0;//set all panel off before show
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
		BraviRia.alpha = 0;
		PuppetSoccer.alpha = 0;
	}
	private void setPanel (UIPanel panel)
	{
		// Every switch starts from all panels hidden and then shows the requested one, so the
		// checks below see only that panel as visible.
		AllUIOFF ();//close all UIs
		
		panel.alpha = 1;//open
		// Gameplay shows BG 1 to 4 and any other panel shows BG 0; Wait or CreateRoom then
		// switches to BG 5 alone.
		if (GamePlay.alpha == 1) {
			BG [0].SetActive (false);
			BG [5].SetActive (false);
			BG [1].SetActive (true);
			BG [2].SetActive (true);
			BG [3].SetActive (true);
			BG [4].SetActive (true);
		} else {
			BG [0].SetActive (true);
			BG [5].SetActive (false);
			BG [1].SetActive (false);
			BG [2].SetActive (false);
			BG [3].SetActive (false);
			BG [4].SetActive (false);
		}
		if (Wait.alpha == 1) {
			BG [0].SetActive (false);
			BG [5].SetActive (true);
			BG [1].SetActive (false);
			BG [2].SetActive (false);
			BG [3].SetActive (false);
			BG [4].SetActive (false);
		} else if (CreateRoom.alpha == 1) {
			BG [0].SetActive (false);
			BG [5].SetActive (true);
			BG [1].SetActive (false);
			BG [2].SetActive (false);
			BG [3].SetActive (false);
			BG [4].SetActive (false);
		}
		/*WAIT*/if (Wait.alpha > 0) {
			// The loading animations follow the panel: items 0 and 1 with Wait, and item 2 with
			// CreateRoom.
			Loadingitems [0].SetActive (true);
			Loadingitems [1].SetActive (true);
		} else {
			Loadingitems [0].SetActive (false);
			Loadingitems [1].SetActive (false);
		}
		if (CreateRoom.alpha > 0) {
			Loadingitems [2].SetActive (true);
		} else {
			Loadingitems [2].SetActive (false);
		}
		/*WAIT*/
		/* TOP PANEL GENERAL*/
		if (Main.alpha == 1) {
			// Main has no back action, GameEnd offers MAIN, SignIn goes back to SignUp, and every
			// other panel goes back to Main.
			TopPanelGeneral.text = string.Empty;
			TopGeneralMetot = emptyMethod;
		} else if (GameEnd.alpha == 1) {
			TopPanelGeneral.text = "MAIN";
			TopGeneralMetot = openMain;
		} else if (SignIn.alpha == 1) {
			TopPanelGeneral.text = "BACK";
			TopGeneralMetot = SignIn_BackSignUpButton;
		} else {
			TopPanelGeneral.text = "BACK";
			TopGeneralMetot = openMain;
		}
		/* TOP PANEL GENERAL*/
		if (Who.alpha != 0 || Wait.alpha != 0 || GamePlay.alpha != 0 || TimeOut.alpha == 1||Intro.alpha==1) {
			// Full-screen states hide the top bar and the menu. Otherwise the top bar comes back,
			// together with the statistics when a user is signed in.
			MenuBar.alpha = 0;
			TopPanel.alpha = 0;
		} else {
			TopPanel.alpha = 1;
			if (getteduser) {
				Statistics.alpha = 1;
			}
		}
	}
	private void emptyMethod ()
	{
		// Target for TopGeneralMetot on Main, where the general button has nothing to do.
		return;
	}
	
	//save register and anonim bool
	private void Status (status status)
	{
		//android
		if (status == global::status.reged) {
			// reged writes both markers that ReturnStatus looks for, anonim keeps only the
			// first-run marker, and first writes neither, so ReturnStatus then reports first.
			// DataIO gets a matching entry under UserKeys.First, and both stores are saved right
			// away.
			PlayerPrefs.SetString (ilk, ilkValue);//android
			PlayerPrefs.SetString (registered, regValue);//android
			DataIO.AddStr (UserKeys.First, "loged");
		} else if (status == global::status.anonim) {
			PlayerPrefs.SetString (ilk, ilkValue);//android
			PlayerPrefs.SetString (registered, "asdlasjnfkajsd");
			DataIO.AddStr (UserKeys.First, "asdlksd");
		} else {
			PlayerPrefs.SetString (ilk, "adsdkasjdnks");//android
			PlayerPrefs.SetString (registered, "asdlasjnfkajsd");
			DataIO.AddStr (UserKeys.First, "asdlksd");
		}
		DataIO.DataSave ();
		PlayerPrefs.Save ();
	}
	private status ReturnStatus ()
	{
		// regValue under the registered key gives reged. Otherwise, ilkValue under ilk gives
		// anonim, and neither marker gives first.
		if (PlayerPrefs.GetString (registered) != regValue) {//android
			if (PlayerPrefs.GetString (ilk) != ilkValue) {//android
				return global::status.first;
			} else {
				return global::status.anonim;
			}
		} else if (PlayerPrefs.GetString (registered) == regValue) {//android
			return global::status.reged;
		} else {
			return global::status.anonim;
		}
	}
	
	//AdColony
	public void AdColonyFinished ()
	{
		// Starts CaseClick, which grants the bonus for the match that just ended.
		StartCoroutine (CaseClick ());
	}
	
	#region android functions
	void FirstRegisterPopUp ()
	{
		// Shown when an anonymous user taps a feature that needs an account. YES opens SignUp, and
		// NO leaves the user anonymous.
		AndroidDialog androidDialog = AndroidDialog.Create ("SignUp or SignIn", "You have to register the game to use this function");
		androidDialog.ActionComplete += RegisterDialogClose;
	}
	void RegisterDialogClose (AndroidDialogResult result)
	{
		switch (result) {
		case AndroidDialogResult.YES:
			setPanel (SignUp);
			break;
		case AndroidDialogResult.NO:
			getteduser = false;
			break;
		}
	}
	void PausePopUp ()
	{
		// GamePlay_Pause has already hidden the match buttons; the answer either resumes or leaves
		// the match.
		AndroidDialog androidDialog = AndroidDialog.Create ("PAUSE", "Do you want to exit the match?");
		androidDialog.ActionComplete += PauseDialogClose;
	}
	void PauseDialogClose (AndroidDialogResult result)
	{
		switch (result) {
		case AndroidDialogResult.YES:
			PauseMenu_Exit ();
			break;
		case AndroidDialogResult.NO:
			PauseMenu_Resume ();
			break;
		}
	}
	void RateUsDialog ()
	{
		// The dialog gets rateUrl without the package id. RATED, REMIND and DECLINED map to the
		// three RateUs handlers, which store the answer.
		AndroidRateUsPopUp androidDialog = AndroidRateUsPopUp.Create ("Rate Us", rateText, rateUrl);
		androidDialog.ActionComplete += OnRatePopUpClose;
	}
	void OnRatePopUpClose (AndroidDialogResult result)
	{
		switch (result) {
		case AndroidDialogResult.RATED:
			RateUs_Rate ();
			break;
		case AndroidDialogResult.REMIND:
			RateUs_Later ();
			break;
		case AndroidDialogResult.DECLINED:
			RateUs_Never ();
			break;
		}
	}
	void ExitDialog ()
	{
		// YES quits the application; both answers enable the Escape key again.
		AndroidDialog androidDialog = AndroidDialog.Create ("EXIT ?", "Do you want to exit the game?");
		androidDialog.ActionComplete += ExitDialogClose;
	}
	void ExitDialogClose (AndroidDialogResult result)
	{
		switch (result) {
		case AndroidDialogResult.YES:
			exitbutton = true;
			Application.Quit ();
			break;
		case AndroidDialogResult.NO:
			exitbutton = true;
			break;
		}
	}
	#endregion
	
	#region UI Events
	//UI events
	public void SignUp_SignUpButton ()
	{//OK Works
		// Ignored while another request holds ApiButtonOn. All three fields must be filled, or no
		// check runs and nothing is sent. Each failed check turns its field red; Update turns the
		// name and mail fields back to white once one of them is selected.
		if (ApiButtonOn) {
			bool agreed = false;
			bool usernameOk = false;
			bool passwordOk = false;
			bool mailOk = false;
			if (Setting.SFX) {
				audios [0].Play ();
			}
			if (SignUpUsername.value != null && SignUpUsername.value != string.Empty && SignUpPassword.value != null && SignUpPassword.value != string.Empty && SignUpMail.value != null && SignUpMail.value != string.Empty) {
				if (UserAgreement.value) {
					agreed = true;
				} else {
					AgreementLabel.color = Color.red;
					agreed = false;
				}
				if (UsernameControl (SignUpUsername.value)) {
					usernameOk = true;
				} else {
					usernameOk = false;
					SignUpUsername.isSelected = true;
					SignUpUsername.activeTextColor = Color.red;
					SignUpUsername.isSelected = false;
				}
				if (PasswordControl (SignUpPassword.value)) {
					passwordOk = true;
				} else {
					passwordOk = false;
					SignUpPassword.isSelected = true;
					SignUpPassword.activeTextColor = Color.red;
					SignUpPassword.isSelected = false;
				}
				if (EmailControl (SignUpMail.value)) {
					mailOk = true;
				} else {
					mailOk = false;
					SignUpMail.isSelected = true;
					SignUpMail.activeTextColor = Color.red;
					SignUpMail.isSelected = false;
				}
			}
			// The lock is taken and the values are copied into user only when every check passes;
			// SignUpEnum then sends them through GameUser.
			if (agreed && usernameOk && passwordOk && mailOk) {
				agreed = false;
				usernameOk = false;
				passwordOk = false;
				mailOk = false;
				ApiButtonOn = false;
				SignUpUsername.isSelected = false;
				SignUpPassword.isSelected = false;
				SignUpMail.isSelected = false;
				user.Username = SignUpUsername.value;
				user.Password = SignUpPassword.value;
				user.Mail = SignUpMail.value;
				StartCoroutine (SignUpEnum ());
			}
		}
	}
	public void SignUp_SignInButton ()
	{//signInButton TO SignInPanel
		if (Setting.SFX) {
			audios [0].Play ();
		}
		setPanel (SignIn);
	}
	public void SignUp_AgreementButton ()
	{//terms and privacy policy
		if (Setting.SFX) {
			audios [0].Play ();
		}
		// signup tells Who_Exit to return to SignUp instead of Main.
		signup = true;
		setPanel (Who);

	}
	
	public void SignIn_SignInButton ()
	{//OK Works
		if (ApiButtonOn) {
			bool usernameOk = false;
			bool passwordOk = false;
			if (Setting.SFX) {
				audios [0].Play ();
			}
			// Both fields must be non-empty before the format checks run, and a request also needs
			// conerror to be false.
			if (SignInUsername.value != string.Empty && SignInUsername.value != string.Empty && SignInPassword.value != null && SignInPassword.value != string.Empty) {
				if (UsernameControl (SignInUsername.value)) {
					usernameOk = true;
				} else {
					usernameOk = false;
					SignInUsername.isSelected = true;
					SignInUsername.activeTextColor = Color.red;
					SignInUsername.isSelected = false;
				}
				if (PasswordControl (SignInPassword.value)) {
					passwordOk = true;
				} else {
					passwordOk = false;
					SignInPassword.isSelected = true;
					SignInPassword.activeTextColor = Color.red;
					SignInPassword.isSelected = false;
				}
			}
			if (usernameOk && passwordOk && !conerror) {
				usernameOk=false;
				passwordOk=false;
				ApiButtonOn = false;
				Login ();
			}
		}
	}
	public void SignIn_BackSignUpButton ()
	{//geri dön//SignUpPaneli gelecek
		setPanel (SignUp);
	}
	public void Main_JoinRoom ()
	{//OK Works
		// training is cleared first so the bot controller runs in match mode, and anonymous users
		// get the register dialog instead. With a connection, JoinRoomCount restarts at 0 and
		// waitJoinRoom loads a bot list; without one, ConnError shows the dialog, whose close
		// handler frees ApiButtonOn.
		botController.training = false;
		if (ApiButtonOn && getteduser) {
			ApiButtonOn = false;
			StopCoroutine (timeOutEnum ());
			if (Setting.SFX) {
				audios [0].Play ();
			}
			if (!conerror) {
				JoinRoomCount = 0;
				StartCoroutine (waitJoinRoom ());//OK
			} else {
				ConnError ();
			}
		} else if (!getteduser) {
			FirstRegisterPopUp ();
			ApiButtonOn = true;
		}
	}
	public void Main_CreateRoom ()
	{
		// Same gating as Main_JoinRoom; waitCreateRoom then picks the opponent and starts the
		// match after a delay.
		botController.training = false;
		if (ApiButtonOn && getteduser) {
			ApiButtonOn = false;
			if (Setting.SFX) {
				audios [0].Play ();
			}
			if (!conerror) {
				StartCoroutine (waitCreateRoom ());
				
			} else {
				ConnError ();
			}
		} else if (!getteduser) {
			FirstRegisterPopUp ();
			ApiButtonOn = true;
		}
	}

	public void Main_Training(){
		// Starts an offline match against a fixed BOT from World without waiting on any request.
		// The training flag changes how pausing, connection errors and the end of the match
		// behave.
		training=true;
		BotInfo infobot = new BotInfo ();
		infobot.name = "BOT";
		infobot.Country = "World";
		botController.training = true;//botcontroller training a gore kendini devreye sokar
		GameObject.Find ("dontdestroy").GetComponent<Controller> ().WhoBot = infobot;
		GameObject.Find ("dontdestroy").GetComponent<Controller> ().StartGame ();
	}
	public void GamePlay_Pause ()
	{//OK Works
		// Both branches hide the match buttons and open the pause dialog. In training the bot is
		// stopped as well, and PauseMenu_Resume starts it again.
		if (Setting.SFX) {
			audios [0].Play ();
		}
		if (!training) {
			PausePopUp ();
			PressButton1Right.SetActive (false);
			PressButton1Left.SetActive (false);
			if (Setting.TwoButton) {
				PressButton2Right.SetActive (false);
				PressButton2Left.SetActive (false);
			}
			
		} else {
			GameObject.Find("dontdestroy").GetComponent<BotInteligence>().active=false;
			PausePopUp ();
			PressButton1Right.SetActive (false);
			PressButton1Left.SetActive (false);
			if (Setting.TwoButton) {
				PressButton2Right.SetActive (false);
				PressButton2Left.SetActive (false);
			}
		}
	}
	public void GamePlay_PressButton1Right ()
	{
		// With TwoButton on, the first pair drives player1 alone and the second pair drives
		// player2. With it off, the first pair drives both players together.
		if (Setting.TwoButton) {
			player1.PressRight ();
			if (Setting.SFX) {
				audios [5].Play ();
			}
		} else {
			player1.PressRight ();
			player2.PressRight ();
			if (Setting.SFX) {
				audios [5].Play ();
			}
		}
	}
	public void GamePlay_PressButton1Left ()
	{
		if (Setting.TwoButton) {
			player1.PressLeft ();
			if (Setting.SFX) {
				audios [5].Play ();
			}
		} else {
			player1.PressLeft ();
			player2.PressLeft ();
			if (Setting.SFX) {
				audios [5].Play ();
			}
		}
	}
	public void GamePlay_ReleaseButton1Right ()
	{
		// The release handlers mirror the press handlers and play the same sound.
		if (Setting.TwoButton) {
			player1.ReleaseRight ();
			if (Setting.SFX) {
				audios [5].Play ();
			}
		} else {
			player1.ReleaseRight ();
			player2.ReleaseRight ();
			if (Setting.SFX) {
				audios [5].Play ();
			}
		}
	}
	public void GamePlay_ReleaseButton1Left ()
	{
		if (Setting.TwoButton) {
			player1.ReleaseLeft ();
			if (Setting.SFX) {
				audios [5].Play ();
			}
		} else {
			player1.ReleaseLeft ();
			player2.ReleaseLeft ();
			if (Setting.SFX) {
				audios [5].Play ();
			}
		}
	}
	public void GamePlay_PressButton2Right ()
	{
		// Reachable only in two-button mode, because Start and the pause handlers show the second
		// pair only then.
		player2.PressRight ();
		if (Setting.SFX) {
			audios [5].Play ();
		}
	}	
	public void GamePlay_PressButton2Left ()
	{
		player2.PressLeft ();
		if (Setting.SFX) {
			audios [5].Play ();
		}
	}
	public void GamePlay_ReleaseButton2Right ()
	{
		player2.ReleaseRight ();
		if (Setting.SFX) {
			audios [5].Play ();
		}
	}	
	public void GamePlay_ReleaseButton2Left ()
	{
		player2.ReleaseLeft ();
		if (Setting.SFX) {
			audios [5].Play ();
		}
	}
	public void PauseMenu_Resume ()
	{
		// Shows the match buttons again; in training it also restarts the bot that GamePlay_Pause
		// stopped.
		if (Setting.SFX) {
			audios [0].Play ();
		}
		if (!training) {
			PressButton1Right.SetActive (true);
			PressButton1Left.SetActive (true);
			if (Setting.TwoButton) {
				PressButton2Right.SetActive (true);
				PressButton2Left.SetActive (true);
			}
		} else {
			GameObject.Find("dontdestroy").GetComponent<BotInteligence>().active=true;
			PressButton1Right.SetActive (true);
			PressButton1Left.SetActive (true);
			if (Setting.TwoButton) {
				PressButton2Right.SetActive (true);
				PressButton2Left.SetActive (true);
			}
		}
	}
	public void PauseMenu_Exit ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
		}
		// In a real match, exit is set before EndGame so the -5 penalty applies. Training ends
		// without any scoring.
		if (!training) {
			exit = true;
			controller.EndGame ();
			PressButton1Right.SetActive (true);
			PressButton1Left.SetActive (true);
			if (Setting.TwoButton) {
				PressButton2Right.SetActive (true);
				PressButton2Left.SetActive (true);
			}
		} else {
			PressButton1Right.SetActive (true);
			PressButton1Left.SetActive (true);
			if (Setting.TwoButton) {
				PressButton2Right.SetActive (true);
				PressButton2Left.SetActive (true);
			}
			controller.EndGame ();
		}
	}
	/// <summary>
	/// Decide where Who_Exit returns: SignUp_AgreementButton sets signup, and MenuBar_Who sets
	/// main.
	/// </summary>
	bool signup;
	bool main;
	public void Who_Exit () //OK Works
	{
		if (Setting.SFX) {
			audios [0].Play ();
		}
		// Both flags are cleared afterwards. If neither was set, the Who panel is hidden and no
		// other panel is opened.
		Who.alpha = 0;
		if (signup) {
			setPanel (SignUp);
		}
		if (main) {
			setPanel (Main);
		}
		signup = false;
		main = false;
	}
	public void Profile_Save ()
	{
		if (ApiButtonOn) {
			if (Setting.SFX) {
				audios [0].Play ();
			}
			if (!conerror) {
				// Saves only when at least one field has text; UpdateProfile leaves the values of
				// empty fields unchanged.
				if (ProfileUsername.value != string.Empty || ProfilePassword.value != string.Empty || ProfileMail.value != string.Empty) {
					if (!conerror){
						ProfileUsername.isSelected = false;
						ProfilePassword.isSelected = false;
						ProfileMail.isSelected = false;
						ApiButtonOn = false;
						StartCoroutine (UpdateProfile ());
					}
				}
			} else {
				ConnError ();
			}
		}
	}
	public void Profile_Logout ()
	{
		// Wipes all stored data, marks the install as first again, and resets the in-memory user,
		// colours and statistics before showing Main to an anonymous user.
		PlayerPrefs.DeleteAll ();
		DataIO.DelAll ();
		PlayerPrefs.Save ();
		Status (status.first);
		Setting.first = true;
		getteduser = false;
		user = new UserInfo ();
		setDefaultColor ();
		statisticSet ();
		setPanel (Main);
	}
	public void Customize_Char1 ()
	{//burda gerigeri cekip eskitene atiyoruz
		// Chooses which character the picker edits; colorAssign reads the choice on the next
		// frame.
		if (Setting.SFX) {
			audios [0].Play ();
		}
		char1 = true;
		char2 = false;
	}
	public void Customize_Char2 ()
	{//burda gerigeri cekip eskitene atiyoruz
		if (Setting.SFX) {
			audios [0].Play ();
		}
		char2 = true;
		char1 = false;

	}
	public void GameEnd_Rematch ()
	{//OK Works
		// Loads a fresh bot list the same way as Main_JoinRoom, but without the signed-in check.
		// ApiButtonOn is cleared after the coroutine has been started, and waitJoinRoom or the
		// error dialog frees it again.
		if (ApiButtonOn) {
			if (Setting.SFX) {
				audios [0].Play ();
			}
			if (!conerror) {
				JoinRoomCount = 0;
				StartCoroutine (waitJoinRoom ());
			} else {
				ConnError ();
			}
			ApiButtonOn = false;
		}
		
	}
	public void GameEnd_ForeverPuan ()
	{//OK Works
		// Only plays the click sound.
		if (Setting.SFX) {
			audios [0].Play ();
		}
	}
	public void GameEnd_Case ()
	{//OK Works
		if (Setting.SFX) {
			audios [0].Play ();
		}
		// Asks the ads controller to show an ad; the bonus itself is granted in CaseClick through
		// AdColonyFinished.
		adsController.AdColonyShow ();
	}
	public void RateUs_Rate ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
		}
		// Storing true keeps Start from offering the prompt again.
		PlayerPrefs.SetString ("rate", "true");//android
		Application.OpenURL (rateUrl + GooglePlayBundle);//android
		setPanel (Main);
	}
	public void RateUs_Later ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
		}
		// Storing false keeps the prompt eligible on the next launch whose count is a multiple of
		// 7.
		PlayerPrefs.SetString ("rate", "false");//android
		setPanel (Main);
	}
	public void RateUs_Never ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
		}
		// Stores the same answer as rating, so the prompt is not offered again.
		PlayerPrefs.SetString ("rate", "true");//android
		setPanel (Main);
	}
	public void Shopping_BuyNoAds ()
	{//OK Works
		// Only plays the click sound, and only while the item is not owned.
		if (ShowBuyAds) {
			if (Setting.SFX) {
				audios [0].Play ();
			}
		}
	}
	public void Shopping_BuyForever ()
	{//OK Works
		if (ShowBuyDouble) {
			if (Setting.SFX) {
				audios [0].Play ();
			}
		}
	}
	public void Shopping_Close ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
		}
		Shopping.alpha = 0;
		setPanel (Main);
	}
	public void TopPanel_Menu ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
			audios [7].Play ();
		}
		// The top-bar button opens and closes the menu bar in turn.
		if (MenuBar.alpha != 0) {
			MenuBar.alpha = 0;
		} else {
			MenuBar.alpha = 1;
		}
	}
	public void TopPanel_General ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
		
		}
		// Runs whatever setPanel chose for the current panel: back, main, or nothing.
		TopGeneralMetot ();
	}
	public void TopPanel_Shopping ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
			audios [8].Play ();
		}
	}
	public void MenuBar_Settings ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
			audios [7].Play ();
		}
		settingbool = true;
		setPanel (Settings);
	}
	public void MenuBar_Profile ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
			audios [7].Play ();
		}
		// Fills the labels from user before showing Profile; anonymous users get the register
		// dialog.
		if (getteduser) {
			ProfileUserNameLabel.text = user.Username;
			ProfileMailLabel.text = user.Mail;
			setPanel (Profile);
		} else {
			FirstRegisterPopUp ();
		}
	}
	public void MenuBar_Leaderboard ()
	{
		// Same gating as the room buttons. On a connection error, ConnError runs and ApiButtonOn
		// stays cleared until the error dialog closes.
		if (ApiButtonOn && getteduser) {
			if (Setting.SFX) {
				audios [0].Play ();
				audios [7].Play ();
			}
			if (!conerror) {
				StartCoroutine (Top50Enum ());
			} else {
				ConnError ();
			}
			ApiButtonOn = false;
		} else if (!getteduser) {
			FirstRegisterPopUp ();
			ApiButtonOn = true;
		}
	}
	public void MenuBar_Who ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
			audios [7].Play ();
		}
		main = true;
		// Only the last size, 200, is still set when the panel opens.
		WhoLabel.fontSize = 20;
		WhoLabel.fontSize = 30;
		WhoLabel.fontSize = 100;
		WhoLabel.fontSize = 200;
		setPanel (Who);
	}
	public void MenuBar_Customize ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
			audios [7].Play ();
		}
		// Moves both template characters to the preview spots and resets them, repaints them from
		// the stored colours, and then sets customize so that colorAssign starts editing.
		GameObject PlayerSablon1 = GameObject.Find ("SagPlayerSablon1");
		GameObject PlayerSablon2 = GameObject.Find ("SagPlayerSablon2");
		PlayerSag playerMove1 = PlayerSablon1.GetComponent<PlayerSag> ();
		PlayerSag playerMove2 = PlayerSablon2.GetComponent<PlayerSag> ();
		PlayerSablon1.GetComponent<Transform> ().position = new Vector3 (9, -1.6f, 0);
		PlayerSablon2.GetComponent<Transform> ().position = new Vector3 (6.98f, -1.6f, 0);
		playerMove1.Reset ();
		playerMove2.Reset ();
		getUserColorForChars ();
		customize = true;
		setPanel (Customize);
	}
	public void MenuBar_Main ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
			audios [7].Play ();
		}
		setPanel (Main);
	}
	public void MenuBar_Bonus ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
			audios [8].Play ();
		}
	}
	public void Timeout_Ok ()
	{
		if (Setting.SFX) {
			audios [0].Play ();
		}
		// Clears timeOut, then sends the user to SignUp while Setting.first is true and to Main
		// otherwise.
		timeOut = false;
		if (Setting.first) {
			setPanel (SignUp);
		} else {
			setPanel (Main);
		}
	}
	#endregion 
	//Enums
	private IEnumerator IntroEnum ()
	{//out ok
		// Shows the two logo panels for 6 and then 4 seconds. getUser normally runs at the start,
		// so the sign-in overlaps the logos. If it was skipped because the connection was marked
		// failed, it runs once after the logos, provided the connection is back by then. Setting
		// intro true at the end releases every coroutine waiting on it.
		intro = false;
		bool step = false;
		if (!conerror) {
			getUser ();//gameusera girer
			step = true;
		} else {
			step = false;
		}
		Intro.alpha = 1;//intro logolari gosterilir
		BraviRia.alpha = 1f;
		yield return new WaitForSeconds (6f);
		BraviRia.alpha = 0;
		PuppetSoccer.alpha = 1f;
		yield return new WaitForSeconds (4f);
		PuppetSoccer.alpha = 0;
		if (!step && !conerror) {//intro ve internet bittiginde else te islem yapılmadıgı icin bu calisacak
			getUser ();//gameusera girer
		}
		if (conerror) {
			ConnError ();
		}
		Intro.alpha = 0;
		intro = true;
	}
	private IEnumerator SignUpEnum ()
	{//OK Works
		// Copies the form into GameUser, starts the account request, and keeps Wait on screen for
		// at least one second before checking the slots.
		if (!conerror) {
			GameUser.UserName = user.Username;
			GameUser.Password = user.Password;
			GameUser.Mail = user.Mail;
			GameUser.CreateUser ();
			// Every slot is reset to stopped before the request starts. A leftover running or failed
			// state from an earlier call would otherwise stall the wait loop or fake a failure.
			for (int i = 0; i < GameUser.ApiMessage.Length; i++) {
				GameUser.ApiMessage [i] = Default.API_STOP;
			}//user infolari doldurulur
			setPanel (Wait);
			yield return new WaitForSeconds (1f);
			// The ApiMessage slots are filled through GameUser with the Default states. This loop
			// waits until none of the watched slots is still running.
			while (GameUser.ApiMessage [2] == Default.API_RUNNING || GameUser.ApiMessage [17] == Default.API_RUNNING || GameUser.ApiMessage [11] == Default.API_RUNNING || GameUser.ApiMessage [1] == Default.API_RUNNING || GameUser.ApiMessage [3] == Default.API_RUNNING || GameUser.ApiMessage [4] == Default.API_RUNNING) {
				yield return null;
			}
			// A failure in slot 1, 2, 10, 11 or 17 sends the user back to SignUp with name and
			// mail in red and stores the anonymous status. Success refreshes GameUser, stores the
			// default colours and the registered status, and sets Day and Days to 0, so the next
			// daily check restarts the streak.
			if (GameUser.ApiMessage [2] == Default.API_FAIL || GameUser.ApiMessage [10] == Default.API_FAIL || GameUser.ApiMessage [17] == Default.API_FAIL || GameUser.ApiMessage [11] == Default.API_FAIL || GameUser.ApiMessage [1] == Default.API_FAIL) {
				setPanel (SignUp);//signup paneline dondurulur
				SignUpUsername.isSelected = true; 
				SignUpUsername.activeTextColor = Color.red;
				SignUpUsername.isSelected = false;
				SignUpMail.isSelected = true;
				SignUpMail.activeTextColor = Color.red;
				SignUpMail.isSelected = false;
				Status (status.anonim);
				ApiButtonOn = true;//rooma girme vb butonlarinin pasivligini cozuyor
			} else {
				GameUser.UpdateClass ();
				getteduser = true;
				Setting.first = false;
				setDefaultColor ();
				Status (status.reged);
				statisticSet ();
				setPanel (Main);
				ApiButtonOn = true;//rooma girme vb butonlarinin pasivligini cozuyor
				PlayerPrefs.SetString ("Day", "0");//android
				PlayerPrefs.SetString ("Days", "0");//android
			}
		} else {
			// Without a connection the coroutine waits one frame and then shows the error dialog;
			// ApiButtonOn is set back when that dialog closes.
			yield return null;
			ConnError ();
		}
	}
	private IEnumerator SignInEnum ()
	{
		for (int i = 0; i < GameUser.ApiMessage.Length; i++) {
			GameUser.ApiMessage [i] = Default.API_STOP;
		}//user infolari doldurulur
		GameUser.CreateUser ();
		// Waits for the sign-in slots 3 and 17 and for the intro to leave the screen; once
		// IntroEnum has finished, Wait is shown while the request is still running.
		while (GameUser.ApiMessage [3] == Default.API_RUNNING || GameUser.ApiMessage [17] == Default.API_RUNNING || Intro.alpha==1) {
			if(intro){
				setPanel (Wait);
			}
			yield return null;
		}
		// Slot 3 finished means the sign-in succeeded. Only this branch sets up the daily reward
		// check through DayStart.
		if (GameUser.ApiMessage [3] == Default.API_FINISH) {
			user.Username = GameUser.UserName;
			user.Password = GameUser.Password;
			user.Mail = GameUser.Mail;
			user.Country = GameUser.Country;
			user.Score = GameUser.Score;
			user.Total = GameUser.Match;
			statisticSet ();
			getUserColorForChars ();
			Status (status.reged);
			getteduser = true;
			Setting.first = false;
			dayOn = true;
			while (!intro) {
				yield return null;
			}
			setPanel (Main);
			DayStart ();
		} else if (ReturnStatus () == status.reged) {//OnlyIntro
			user.Username = GameUser.UserName;
			user.Password = GameUser.Password;
			user.Mail = GameUser.Mail;
			user.Country = GameUser.Country;
			user.Score = GameUser.Score;
			user.Total = GameUser.Match;
			getUserColorForChars ();
			getteduser = true;
			dayOn = true;
			while (!intro) {
				yield return null;
			}
			statisticSet ();
			Setting.first = false;
			setPanel (Main);
			//anonim ile giris yapmis daha once user ile giris yapmis bagliysa 
		} else {
			// In every other case the user goes on anonymously with default colours once the intro
			// has ended.
			while (!intro) {
				yield return null;
			}
			Setting.first = true;
			getteduser = false;
			Status (status.anonim);//status kaydeder.
			setDefaultColor ();//renkleri hazirlar
			setPanel (Main);
		}
		// Every branch ends here, so the button lock is freed on all paths.
		ApiButtonOn = true;
	}
	private IEnumerator loginEnum ()
	{
		// Shows Wait, clears all slots, and waits for slots 3, 4 and 17 to stop running.
		setPanel(Wait);
		for (int i = 0; i < GameUser.ApiMessage.Length; i++) {
			GameUser.ApiMessage [i] = Default.API_STOP;
		}//user infolari doldurulur
		GameUser.Login ();
		while (GameUser.ApiMessage [3] == Default.API_RUNNING || GameUser.ApiMessage [4] == Default.API_RUNNING || GameUser.ApiMessage [17] == Default.API_RUNNING) {
			yield return null;
		}
		// Any failed slot keeps the user anonymous and returns to SignIn with both fields in red.
		// Success follows the sign-up success path, including resetting Day and Days to 0.
		if (GameUser.ApiMessage [3] == Default.API_FAIL || GameUser.ApiMessage [4] == Default.API_FAIL || GameUser.ApiMessage [17] == Default.API_FAIL) {
			SignInUsername.isSelected = true; 
			SignInUsername.activeTextColor = Color.red;
			SignInUsername.isSelected = false; 
			SignInPassword.isSelected = true;
			SignInPassword.activeTextColor = Color.red;
			SignInPassword.isSelected = false;
			Status (status.anonim);
			setPanel (SignIn);//signin paneline dondurulur
			Setting.first = true;
			getteduser = false;
		} else {
			GameUser.UpdateClass ();
			user.Username = GameUser.UserName;
			user.Password = GameUser.Password;
			user.Mail = GameUser.Mail;
			user.Country = GameUser.Country;
			user.Score = GameUser.Score;
			user.Total = GameUser.Match;
			statisticSet ();
			getUserColorForChars ();
			Status (status.reged);
			getteduser = true;
			setPanel (Main);
			Setting.first = false;
			PlayerPrefs.SetString ("Day", "0");//android
			PlayerPrefs.SetString ("Days", "0");//android
		}
		ApiButtonOn = true;
	}
	private IEnumerator UpdateProfile ()
	{
		// Clears all slots, applies only the non-empty profile fields to GameUser, and saves; it
		// waits on slot 5 but decides failure from slot 10.
		for (int i = 0; i < GameUser.ApiMessage.Length; i++) {
			GameUser.ApiMessage [i] = Default.API_STOP;
		}//user infolari doldurulur
		setPanel (Wait);
		if (ProfileUsername.value != string.Empty) {
			GameUser.UserName = ProfileUsername.value;
		}
		if (ProfilePassword.value != string.Empty) {
			GameUser.Password = ProfilePassword.value;
		}
		if (ProfileMail.value != string.Empty) {
			GameUser.Mail = ProfileMail.value;
		}
		GameUser.Save ();
		while (GameUser.ApiMessage [5] == Default.API_RUNNING) {
			yield return null;
		}
		// On failure the old name, password and mail are written back and saved, so the server and the
		// local state agree again.
		if (GameUser.ApiMessage [10] == Default.API_FAIL) {
			ProfileUsername.isSelected = true;
			ProfileUsername.activeTextColor = Color.red;
			ProfileUsername.isSelected = false;
			ProfilePassword.isSelected = true;
			ProfilePassword.activeTextColor = Color.red;
			ProfilePassword.isSelected = false;
			ProfileMail.isSelected = true;
			ProfileMail.activeTextColor = Color.red;
			ProfileMail.isSelected = false;
			GameUser.UserName = user.Username;
			GameUser.Password = user.Password;
			GameUser.Mail = user.Mail;
			GameUser.Save ();
			while (GameUser.ApiMessage [5] == Default.API_RUNNING) {
				yield return null;
			}
		} else {
			// On success, user takes the new values, including the country that GameUser holds.
			user.Username = GameUser.UserName;
			user.Password = GameUser.Password;
			user.Mail = GameUser.Mail;
			user.Country = GameUser.Country;
		}
		setPanel (Profile);
		ApiButtonOn = true;
	}
	private IEnumerator waitJoinRoom ()
	{//OK Works
		// Requests four random bot ids and waits until the request in ApiMsg.Api slot 6 stops
		// running and Apicall.botstate has passed 3, then fills the four room entries.
		timeOut = true;
		setPanel (Wait);//wait paneli gelir
		int[] botids = new int[4];
		// Random.Range with int bounds excludes the maximum, so each id lies between 2 and 1009,
		// and duplicates can occur.
		botids [0] = Random.Range (2, 1010);
		botids [1] = Random.Range (2, 1010);
		botids [2] = Random.Range (2, 1010);
		botids [3] = Random.Range (2, 1010);
		BotPool.GetBots (botids);
		while(ApiMsg.Api[6]==Default.API_RUNNING||Apicall.botstate <=3){
			yield return null;
		}
		ApiButtonOn = true;//rooma girme vb butonlarinin pasivligini cozuyor
		// botstate and BotPool.currentBot are reset so that the next bot request counts from zero
		// again.
		Apicall.botstate = 0;
		BotPool.currentBot = 0;
		RoomPlayerItem1.GetComponent<RoomsItem> ().bot = BotPool.botplayers [0];//botları RoomItemlere atiyor
		RoomPlayerItem2.GetComponent<RoomsItem> ().bot = BotPool.botplayers [1];
		RoomPlayerItem3.GetComponent<RoomsItem> ().bot = BotPool.botplayers [2];
		RoomPlayerItem4.GetComponent<RoomsItem> ().bot = BotPool.botplayers [3];
		RoomPlayer1NameLabel.text = BotPool.botplayers [0].name;//botları odada gorebilmemiz icin namelari atiyor
		RoomPlayer2NameLabel.text = BotPool.botplayers [1].name;
		RoomPlayer3NameLabel.text = BotPool.botplayers [2].name;
		RoomPlayer4NameLabel.text = BotPool.botplayers [3].name;
		
		RoomPlayer1CountryLabel.text = BotPool.botplayers [0].Country;//botları odada gorebilmemiz icin countri atiyor
		RoomPlayer2CountryLabel.text = BotPool.botplayers [1].Country;
		RoomPlayer3CountryLabel.text = BotPool.botplayers [2].Country;
		RoomPlayer4CountryLabel.text = BotPool.botplayers [3].Country;

		// Once JoinRoom is visible, timeOut is set again and timeOutEnum is started to refresh the
		// list later; JoinRoomCount counts this load.
		setPanel (JoinRoom);//joinroom paneli gelir
		timeOut = true;
		JoinRoomCount++;
		StartCoroutine (timeOutEnum ());//time outtan musait bir oda gelemyorsa ana menuye cekilir
	}
	private IEnumerator timeOutEnum ()
	{//OK Works
		// Waits 4 to 9 whole seconds, since the int maximum is excluded. If nothing has cleared
		// timeOut in the meantime, the bot list is reloaded while JoinRoom is shown and
		// JoinRoomCount is below 7; on any other panel TimeOut is shown. After the seventh load
		// JoinRoomCount is 7, so the list is left as it is.
		yield return new WaitForSeconds (Random.Range (4, 10));//ne kadar sure beklemeli
		if (timeOut) {
			if (JoinRoom.alpha == 1) {//joinroomda set et
				if (JoinRoomCount < 7) {
					StartCoroutine (waitJoinRoom ());
				}
			} else {
				setPanel (TimeOut);//timeout paneli gelir
				timeOut = false;
			} 
		}
	}
	private IEnumerator waitCreateRoom ()
	{
		setPanel (Wait);//wait paneli gelir
		// createRoomBack is set after setPanel(Wait), because that switch runs crossingUI, which
		// can clear it.
		createRoomBack = true;
		int[] botids = new int[4];
		botids [0] = Random.Range (2, 1010);
		botids [1] = Random.Range (2, 1010);
		botids [2] = Random.Range (2, 1010);
		botids [3] = Random.Range (2, 1010);
		BotPool.GetBots (botids);
		while(ApiMsg.Api[6]==Default.API_RUNNING||Apicall.botstate <=3){
			yield return null;
		}
		ApiButtonOn = true;//rooma girme vb butonlarinin pasivligini cozuyor
		Apicall.botstate = 0;
		BotPool.currentBot = 0;
		setPanel (CreateRoom);//createroom paneli gelir
		// Random.Range(0, 3) gives index 0, 1 or 2, so the fourth bot loaded is never picked as
		// the opponent.
		controller.WhoBot = BotPool.botplayers [Random.Range (0, 3)];
		// The match starts 7 to 19 seconds later, and only if the user is still in the create-room
		// flow, because leaving it clears createRoomBack.
		yield return new WaitForSeconds (Random.Range (7, 20));
		if (createRoomBack) {
			createRoomBack = false;
			controller.StartGame ();
			StopCoroutine (waitCreateRoom ());
		}
	}
	private IEnumerator InternetEnum ()
	{
		// Checks the connection through slot 12, waits 5 seconds, and starts a new copy of itself,
		// so the check keeps repeating. The error dialog appears only on the change from working
		// to failed, not on every failed check.
		GameUser.Internet ();//start the game
		while (GameUser.ApiMessage [12] == Default.API_RUNNING) {
			yield return null;
		}
		if (GameUser.ApiMessage [12] == Default.API_FAIL) {
			if (!conerror) {
				ConnError ();
				ApiButtonOn = true;
			}
			conerror = true;
		} else {
			conerror = false;
		}

		yield return new WaitForSeconds (5f);
		StartCoroutine (InternetEnum ());
	}
	private IEnumerator Top50Enum ()
	{
		// Clears the GameUser slots, shows Wait, and requests the leaderboard, then waits on
		// ApiMsg.Api slot 14.
		for (int i = 0; i < GameUser.ApiMessage.Length; i++) {
			GameUser.ApiMessage [i] = Default.API_STOP;
		}
		setPanel (Wait);//wait paneli gelir
		Apicall.LiderBoard ();
		while (ApiMsg.Api [14] == Default.API_RUNNING) {
			yield return null;
		}
		if (ApiMsg.Api [14] == Default.API_FINISH) {
			// Fills exactly 50 rows. A row with no entry in Top50Users, such as row 30 when 30
			// users came back, throws inside the try and is left blank.
			for (int i = 0; i < 50; i++) {
				try {
					Top50Username [i].text = Top50Users [i].UserName;
					Top50Score [i].text = Top50Users [i].Score.ToString ();
					Top50Country [i].text = Top50Users [i].Country;
				} catch (System.Exception) {
					Top50Username [i].text = string.Empty;
					Top50Score [i].text = string.Empty;
					Top50Country [i].text = string.Empty;
				}
			}
		}
		
		
		// The panel opens even when the request did not finish successfully, showing whatever the
		// rows held before.
		setPanel (Top50Panel);//top50 paneli gelir
		ApiButtonOn = true;
	}
	private IEnumerator EndGameEnum ()
	{
		for (int i = 0; i < GameUser.ApiMessage.Length; i++) {
			GameUser.ApiMessage [i] = Default.API_STOP;
		}
		// The reward case button appears only when an ad is ready.
		if (adsController.AdColonyReady) {
			Case.SetActive (true);
		} else if (!adsController.AdColonyReady) {
			Case.SetActive (false);
		}
		// In training nothing is scored: the menu comes back and the flags are reset.
		if (!training) {
			setPanel (Wait);//wait paneli gelir
			// The change is the goal difference, and every case counts one more match. Leaving
			// early books -5 whatever the score. A win is doubled when ShowBuyDouble is false, so
			// 5 to 2 gives 3 and is booked as 6. A loss or draw is booked as it is, so 1 to 3
			// books -2.
			totalscore = playerscore - botscore;
			if (exit) {
				totalscore = -5;
				user.Score += -5;//kaydedilen skoru arttirir
				user.Total++;
				GameUser.Match = user.Total;
				GameUser.Score = user.Score;//gameusera setler
			} else {
				if (playerscore > botscore) {
					if (!ShowBuyDouble) {
						user.Score += 2 * (totalscore);//kaydedilen skoru arttirir
						user.Total += 1;
						GameUser.Score = user.Score;//gameusera setler
						GameUser.Match = user.Total;

					} else {
						user.Score += (totalscore);//kaydedilen skoru arttirir
						user.Total += 1;
						GameUser.Score = user.Score;//gameusera setler
						GameUser.Match = user.Total;
						
					}
				} else {
					user.Score += (totalscore);//kaydedilen skoru arttirir
					user.Total += 1;
					GameUser.Score = user.Score;//gameusera setler
					GameUser.Match = user.Total;
				}
			}
			// The result line shows the bot's goals first.
			GameEnd_MatchScore.text = botscore.ToString () + " - " + playerscore.ToString ();//endgame panelde basilan degerler
			GameEnd_Score.text = totalscore.ToString ();//endgame panelde basilan degerler

			if (exit) {
				LostLogo.SetActive (true);
			} else {
				if (playerscore > botscore) {
					WonLogo.SetActive (true);
				} else {
					LostLogo.SetActive (true);
				}
			}
			// Saves through GameUser and waits for slots 7 and 8 before showing the result with
			// refreshed statistics.
			GameUser.Save ();
			while (ApiMsg.Api [7] == Default.API_RUNNING || ApiMsg.Api [8] == Default.API_RUNNING) {
				yield return null;
			}
			statisticSet ();
			setPanel (GameEnd);//endgame paneli gelir
			exit = false;
		} else {
			setPanel (Main);//main paneli gelir
			exit = false;
			training = false;
		}
		// Random.Range(1, 3) returns 1 or 2, so a ready Admob ad is shown after about half of all
		// matches, training included.
		if(Random.Range(1,3)==2 && adsController.AdmobReady){
			adsController.AdmobShow();
		}
	}
	private IEnumerator DailyEnum ()
	{
		// Requests the date through Apicall and waits on slot 16, then runs Day. It waits for Main
		// before showing Daily, and shows it only when a reward was granted to a signed-in user.
		Apicall.Date ();
		while (ApiMsg.Api [16] == Default.API_RUNNING) {
			yield return null;
		}
		Day ();
		while (Main.alpha != 1) {
			yield return null;
		}
		if (dayOn && getteduser) {
			setPanel (Daily);
		}
	}
	private IEnumerator RateUsEnum(){
		// Waits until Main is visible with neither Daily nor Intro shown, so the prompt does not
		// overlap the reward panel or the logos.
		while (Main.alpha == 0 || Daily.alpha==1||Intro.alpha==1) {
			yield return null;
		}
		if (Main.alpha == 1) {
			RateUsDialog ();
		} 
	}
	private IEnumerator WaitTimeCheck ()
	{
		// Gives any Wait panel 21 seconds. If Wait is still up and Setting.first is false, TimeOut
		// replaces it and createRoomBack is cleared, so no delayed match start follows. In every
		// case waittime is set back so that Update can start the next check.
		yield return new WaitForSeconds (21f);
		if (Wait.alpha == 1 && !Setting.first) {
			StopCoroutine (waitJoinRoom ());//OK
			StopCoroutine (waitCreateRoom ());//create
			StopCoroutine (timeOutEnum ());//time outtan musait bir oda gelemyorsa ana menuye cekilir
			createRoomBack = false;
			setPanel (TimeOut);
		}
		waittime = true;
	}
	private IEnumerator CaseClick ()
	{
		for (int i = 0; i < GameUser.ApiMessage.Length; i++) {
			GameUser.ApiMessage [i] = Default.API_STOP;
		}
		setPanel (Wait);//wait paneli gelir
		// Grants the ad bonus based on the last match's totalscore. Zero becomes +2. A negative
		// value is flipped and raised by 2, so -3 books +5. A positive value is doubled, so 4
		// books +8 and the label shows 8. The coroutine then saves, waits on slot 7, hides the
		// case button and returns to GameEnd.
		if (totalscore == 0 && totalscore >= 0) {
			totalscore = 2;
			user.Score += totalscore;//kaydedilen skoru arttirir
			GameUser.Score = user.Score;//gameusera setler
			GameEnd_Score.text = "2";
		} else if (totalscore < 0) {
			totalscore *= -1;
			totalscore = totalscore + 2;
			user.Score += totalscore;//kaydedilen skoru arttirir
			GameUser.Score = user.Score;//gameusera setler
			GameEnd_Score.text = "2";
		} else {
			totalscore *= 2;
			user.Score += totalscore;//kaydedilen skoru arttirir
			GameUser.Score = user.Score;//gameusera setler
			GameEnd_Score.text = totalscore.ToString ();
		}
		GameUser.Save ();
		while (ApiMsg.Api [7] == Default.API_RUNNING) {
			yield return null;
		}
		Case.SetActive (false);
		statisticSet ();
		setPanel (GameEnd);//endgame paneli gelir
	}
	private IEnumerator WaitIntro ()
	{
		// Stores the anonymous status at once, then waits for the intro to finish before showing
		// Main.
		Status (status.anonim);
		while (!intro) {
			yield return null;
		}
		setPanel (Main); 
	}
	/*ENUM*/
	//Update
	private void Update ()
	{
		// colorAssign returns at once unless customize is set.
		colorAssign ();//color edit durumu
		/*UIInput*/
		if (SignUpUsername.isSelected || SignUpMail.isSelected) {
			// Selecting one of these input fields turns the listed fields of that form back from
			// the red error colour to white.
			SignUpUsername.activeTextColor = Color.white;
			SignUpMail.activeTextColor = Color.white;
		}
		if (SignInUsername.isSelected || SignInPassword.isSelected) {
			SignInUsername.activeTextColor = Color.white;
			SignInPassword.activeTextColor = Color.white;
		}
		if (ProfileUsername.isSelected || ProfilePassword.isSelected || ProfileMail.isSelected) {
			ProfileUsername.activeTextColor = Color.white;
			ProfilePassword.activeTextColor = Color.white;
			ProfileMail.activeTextColor = Color.white;
		}
		/*UIInput*/
		if (getteduser && itemset) {
			// Reads the inventory for a signed-in user: owning item 101 hides the no-ads offer,
			// and owning 102 switches the double offer and shows X4. itemset is cleared only after
			// a non-empty read, so an empty inventory is read again on every frame.
			if (InventoryIO.ReadItem ().Length > 0) {
				for (int i = 0; i < InventoryIO.ReadItem().Length; i++) {
					if (System.Array.IndexOf (InventoryIO.ReadItem (), 101) >= 0) {
						ShowBuyAds = false;
						NoBuyNoAds.SetActive (true);
					} else {
						ShowBuyAds = true;
						NoBuyNoAds.SetActive (false);
					}
					if (System.Array.IndexOf (InventoryIO.ReadItem (), 102) >= 0) {
						ShowBuyDouble = false;
						NoBuyDouble.SetActive (true);
						NoBuyDouble2.SetActive (false);
						DoubleX.text = "X4";
					} else {
						ShowBuyDouble = true;
						NoBuyDouble.SetActive (false);
						NoBuyDouble2.SetActive (true);
						DoubleX.text = "X2";
					}
				}
				itemset = false;
			} else {
				ShowBuyAds = true;
				NoBuyNoAds.SetActive (false);
				ShowBuyDouble = true;
				NoBuyDouble.SetActive (false);
				NoBuyDouble2.SetActive (true);
				DoubleX.text = "X2";
			}
		}
		/*WAITING*/
		if (Wait.alpha == 1 && waittime) {
			// waittime is cleared here so only one check runs at a time; WaitTimeCheck sets it back.
			waittime = false;
			StartCoroutine (WaitTimeCheck ());//wait animasyonunda gecmesi gereken zaman OK
		}
		/*WAITING*/
		/*MENU BUTTON*/
		if (Input.GetKeyDown (KeyCode.Menu) && TopPanel.alpha == 1f) {
			// The hardware Menu key opens and closes the menu bar only while the top bar is
			// visible.
			if (MenuBar.alpha == 1) {
				MenuBar.alpha = 0;
				if (Setting.SFX) {
					audios [7].Play ();
				}
			} else {
				MenuBar.alpha = 1;
				if (Setting.SFX) {
					audios [7].Play ();
				}
			}
		}
		// The W key opens SignUp from any screen.
		if (Input.GetKeyDown (KeyCode.W))
			setPanel (SignUp);
		// Escape opens the exit dialog only once; exitbutton blocks repeats until the dialog
		// closes.
		if (Input.GetKeyDown (KeyCode.Escape) && exitbutton) {
			exitbutton = false;
			ExitDialog ();
		}
		/* MENU BUTTON*/	
	}
	/*UPDATE/*/	
	private delegate void UIDelegate ();
}
