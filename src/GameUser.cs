/*
 * Holds the current player's User in memory and connects UI actions to the ApiCall component on
 * the "dontdestroy" object. When the "first" key reads "loged", it reuses the stored account and
 * requests a token; otherwise it writes placeholder data and starts the registration chain from
 * the IP lookup. Values the player enters are written to PlayerPrefs before each request, because
 * ApiForms reads them from there. Save compares the in-memory user with the saved copy and sends
 * only the requests whose fields changed.
 */
using UnityEngine;

public class GameUser : MonoBehaviour
{
    private ApiCall ApiCall;
    public UILabel debuglabel;
    public UILabel apimesaj;
    private bool loged = false;
    public GameUser()
    {

    }

    void Start()
    {

        ApiCall = GameObject.Find("dontdestroy").GetComponent<ApiCall>();
        if (DataIO.ReadDataStr(UserKeys.First) == "loged")
        {
            loged = true;
        }
        else
        {
            loged = false;
            UserIO.SetUpUserData();
            // On the logged-in path, user stays unset here; CreateUser or UpdateClass must run
            // before the properties are used.
            user = new User();
        }
    }

    #region UserBindings
    public void CreateUser()
    {
        if (DataIO.ReadDataStr(UserKeys.First) == "loged")
        {
            loged = true;
        }
        else
        {
            loged = false;
            UserIO.SetUpUserData();
        }
        
        if (loged)
        {
            ApiCall.Token();
            // Loads the user from PlayerPrefs right after starting the token request, so the
            // loaded user reflects saved data, not the later GetUser response.
            user = UserIO.DiscToUserClass();
        
        }
        else
        {
            // The entered values must reach PlayerPrefs before GetCountry, because the Register
            // step at the end of that chain builds its form from them.
            UserIO.UserClassToDisc(user);
            ApiCall.GetCountry();
        }
    }

    public void Login()
    {
        // Writes the entered name and password first, because the token form reads them from
        // PlayerPrefs.
        UserIO.UserClassToDisc(user);
        ApiCall.Token();
        

    }

    #endregion

    public void UpdateClass()
    {
        user = UserIO.DiscToUserClass();
    }

    #region ApiBindings
    void UpdateUser()
    {
        ApiCall.update();
    }
    void UpdateScore()
    {
        ApiCall.Score();
    }
    void UpdateMatch()
    {
        ApiCall.Match();
    }
    void UpdateItems()
    {
        ApiCall.Shopping();
    }

    public void Internet()
    {
        ApiCall.Internet();
    }

    #endregion

    #region Properties

    public string UserName
    {
        get { return user.UserName; }
        set { user.UserName = value; }
    }

    public string Password
    {
        get { return user.Password; }
        set { user.Password = value; }
    }

    public string Mail
    {
        get { return user.Mail; }
        set { user.Mail = value; }
    }

    public string Country
    {
        get { return user.Country; }
    }

    public int Score
    {
        get { return user.Score; }
        set { user.Score = value; }
    }

    public int Match
    {
        get { return user.TotalMatch; }
        set { user.TotalMatch = value; }
    }

    /// <summary>
    /// Exposes ApiMsg's shared status array itself, so callers see changes as the coroutines update
    /// it.
    /// </summary>
    public int[] ApiMessage
    {
        get { return ApiMsg.Api; }
    }


    #endregion

    private User user;

    /// <summary>
    /// degişenleri save ile verir
    /// </summary>
    public void Save()
    {
        User currentuser = UserIO.DiscToUserClass();
        // The change flags are computed before writing, because after UserClassToDisc the two
        // copies would compare equal.
        bool _upUserName = user.UserName == currentuser.UserName ? false : true;
        bool _upPassword = user.Password == currentuser.Password ? false : true;
        bool _upMail = user.Mail == currentuser.Mail ? false : true;
        bool _upScore = user.Score == currentuser.Score ? false : true;
        bool _upMatch = user.TotalMatch == currentuser.TotalMatch ? false : true;
        bool _upItem = user.Items == currentuser.Items ? false : true;

        UserIO.UserClassToDisc(user);
        DataIO.DataSave();
        user = UserIO.DiscToUserClass();
        // A single update request carries name, password, and mail together, so a change to any
        // one of them resends all three.
        if (_upUserName || _upPassword || _upMail)
        {
            UpdateUser();
        }
        if (_upScore)
        {
            UpdateScore();
        }
        if (_upMatch)
        {
            UpdateMatch();
        }
        if (_upItem)
        {
            UpdateItems();
        }

    }
}
