/*
 * Holds scene UI references for other scripts, which reach them by finding the "UIComponents"
 * object. Every field is public and none is assigned here, so all values come from serialized
 * scene data set in the Inspector. Fields are grouped by screen: sign-in, profile, leaderboard,
 * rooms, gameplay, daily, panels, game end and shopping. The class has no logic of its own;
 * UICheck, for example, reads GamePlay and the second press-button pair from it.
 */
using UnityEngine;


public class UIComponents : MonoBehaviour 
{

    /// <summary>
    /// Header only draws a heading in the Inspector and has no effect at runtime.
    /// </summary>
    [Header("-----------Sign-----------")]

    public UIInput SignUpUsername;
    public UIInput SignUpPassword;
    public UIInput SignUpMail;

    public UIInput SignInUsername;
    public UIInput SignInPassword;

    public UIToggle UserAgreement;
    public UILabel AgreementLabel;
//----------------------------Profile----------------------------------------------------------------
    public UIInput ProfileUsername;
    public UIInput ProfilePassword;
    public UIInput ProfileMail;
    public UILabel ProfileUserNameLabel;
    public UILabel ProfileMailLabel;


    public UIColorPicker ColorPicker;
    //----------------------------Top50------------------------------------------------------------------
    public GameObject Top50Item;

    //---------------------------Room Player-------------------------------------------------------------
    public GameObject RoomPlayerItem1, RoomPlayerItem2, RoomPlayerItem3, RoomPlayerItem4;
    /// <summary>
    /// These declarations give four label slots of each kind, one for each room player number.
    /// </summary>
    public UILabel RoomPlayer1NameLabel, RoomPlayer2NameLabel, RoomPlayer3NameLabel, RoomPlayer4NameLabel,
    RoomPlayer1CountryLabel, RoomPlayer2CountryLabel, RoomPlayer3CountryLabel, RoomPlayer4CountryLabel;



    //----------------------------GamePlay---------------------------------------------------------------
    [Header("----------GamePlay---------------")]
    public UILabel Score;
    public UIButton PlayButton1Right, PlayButton1Left;
    public GameObject PressButton1Right, PressButton1Left;
    public UIButton PlayButton2Right, PlayButton2Left;
    /// <summary>
    /// UICheck.Check shows or hides both of these together with the two-button setting.
    /// </summary>
    public GameObject PressButton2Right, PressButton2Left;
    public GameObject GoalLogo,OutLogo,WonLogo, LostLogo, ReadyLogo, StartLogo;
    public UILabel TScore;

    //------------------------------Daily-------------------------------------------------------------------
    [Header("---------Daily------------")]
    public UILabel Total;
    public GameObject Locket1, Locket2, Locket3, Locket4, Locket5;

    //----------------------------Panels-------------------------------------------------------------------
    [Header("---------Panels------------")]
    public UIPanel SignUp;
    public UIPanel SignIn;
    public UIPanel JoinRoom;
    public UIPanel Main;
    /// <summary>
    /// UICheck.Update reads this panel's alpha every frame, and its exact value of 0 or 1 decides
    /// which music track plays.
    /// </summary>
    public UIPanel GamePlay;
    public UIPanel Profile;
    public UIPanel Top50Panel;
    public UIPanel Customize;
    public UIPanel CreateRoom;
    /// <summary>
    /// This field is a UIPanel that happens to share its name with the Settings preference class.
    /// </summary>
    public UIPanel Settings;
    public UIPanel Statistics;
    public UIPanel Who;
    public UIPanel Wait;
    public UIPanel GameEnd;
    public UIPanel Shopping;
    public UIPanel Daily;
    public UIPanel TimeOuT;
    public UIPanel TopPanel;
    public UIPanel MenuBar;
    public UIPanel Intro;
    public UIPanel RenralorStudio;
    public UIPanel PuppetSoccer;

    //----------------------Background--------------------------
    public GameObject[] BG;

    [Header("-------Top50Item--------")]
    public UILabel[] Top50Username;
    public UILabel[] Top50Score;
    public UILabel[] Top50Country;
    //-------------------------------GameEnd----------------------------------------------------------
    [Header("--------GameEnd------")]
    public GameObject GameEnd_Won;
    public GameObject GameEnd_Lost;
    public UILabel GameEnd_MatchScore;
    public UILabel GameEnd_Score;
    //-------------------------------Daily-----------------------------------------------------------
    [Header("---------Daily------------")]
    public UILabel[] Days;
    public UILabel[] DaysValue;
    //-----------------------------Shopping------------------------------
    [Header("---------Shopping------------")]
    public GameObject[] Loadingitems;
    public GameObject[] Effectitems;
    public UILabel BotName, BotCountry;
    public GameObject Case;
    public GameObject NoBuyNoAds, NoBuyDouble,NoBuyDouble2;
    public UILabel DoubleX;


    public UILabel WhoLabel;
    public UILabel TopPanelGeneral;
    public UIButton PauseButton;
    /// <summary>
    /// Six separate toggles rather than an array, so each one must be assigned on its own.
    /// </summary>
    public UIToggle Hair, Eye, Skin, Tshirt, Short,Boot;
}
