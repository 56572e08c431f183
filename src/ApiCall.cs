/*
 * Sends the game's requests to a web backend through Unity's WWW class and reports their progress
 * through the shared ApiMsg fields. Each public method builds a URL, and usually a form and an
 * Authorization header, then starts a coroutine that waits for the response. Every coroutine marks
 * slot 0 of ApiMsg.Api and its own slot as running, then as finished or failed, so other code
 * polls those slots rather than getting a callback. Successful responses can start the next step:
 * IP lookup, country lookup, Register, Token, Login, then GetUser, which writes the server's user
 * record to PlayerPrefs. Authorized calls read the token that EToken saved, so Token must have
 * succeeded first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

public class ApiCall : MonoBehaviour
{
    /// <summary>
    /// Counts completed GetBot responses: EGetBot increments it after every wait, whether the
    /// request failed or not.
    /// </summary>
    public int botstate = 0 ;
    public ApiCall()
    {


    }

    /// <summary>
    /// Posts the stored user name and password; ELogin expects the body to be the numeric user id
    /// and then chains into GetUser.
    /// </summary>
    public  void Login()
    {
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        // The header value is the saved token type, a space, then the saved access token; before
        // EToken has run, both reads return empty strings, so the header is just a space.
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        string _url = ApiEndPoints.host + ApiEndPoints.login;
        var _form = ApiForms.Login().data;
        var _www = new WWW(_url, _form, Headers);
        StartCoroutine(ELogin(_www)); 
    }

    public  void Register()
    {
		
        // Sends no Authorization header, because in the registration chain no token exists yet;
        // the account fields come from PlayerPrefs through ApiForms.Register.
        WWW _www = new WWW(ApiEndPoints.host + ApiEndPoints.register, ApiForms.Register());
        StartCoroutine(ERegister(_www));

    }

    public  void update()
    {

        // The stored user id is appended to a path that ends in a slash; an unset id reads as 0.
        string _url = ApiEndPoints.host + ApiEndPoints.update + DataIO.ReadDataInt(UserKeys.UserId);
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        var _form = ApiForms.Update().data;
        WWW _www = new WWW(_url, _form, Headers);
        StartCoroutine(EUpdate(_www));

    }

    public  void GetUser()
    {
        string _url  = ApiEndPoints.host + ApiEndPoints.getuser + DataIO.ReadDataInt(UserKeys.UserId);
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        // Null post data makes this a GET request that carries only the headers.
        WWW _www = new WWW(_url,null, Headers);
        StartCoroutine(EGetUser(_www));

    }

    public  void Score()
    {

        string _url = ApiEndPoints.host + ApiEndPoints.Score + DataIO.ReadDataInt(UserKeys.UserId);
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        var _form = ApiForms.Score().data;
        WWW _www = new WWW(_url, _form, Headers);
        StartCoroutine(EScore(_www));
    }

    public void Match()
    {

        string _url = ApiEndPoints.host + ApiEndPoints.Match + DataIO.ReadDataInt(UserKeys.UserId);
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        var _form = ApiForms.Match().data;
        WWW _www = new WWW(_url, _form, Headers);
        StartCoroutine(EMatch(_www));
    }

    public void Shopping()
    {
		
        string _url = ApiEndPoints.host + ApiEndPoints.Shopping;
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        var _form = ApiForms.Shopping().data;
        WWW _www = new WWW(_url, _form, Headers);
        StartCoroutine(EShopping(_www));
    }

    public void GetBot(int id)
    {
        // The id is appended right after the getbot path, which already ends in a digit, so id 7
        // gives a path ending in "07".
        string _url = ApiEndPoints.host + ApiEndPoints.getbot+id;
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        WWW _www = new WWW(_url, null, Headers);
        StartCoroutine(EGetBot(_www));
    }

    public void BotScore(Bot bot)
    {
        string _url = ApiEndPoints.host + ApiEndPoints.botscore+bot.BotId;
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        var _form = ApiForms.BotScore(bot.Score).data;
        WWW _www = new WWW(_url, _form, Headers);
        StartCoroutine(EScoreBot(_www));
    }

    public void BotMatch(Bot bot)
    {
        string _url = ApiEndPoints.host + ApiEndPoints.botmatch+bot.BotId;
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        var _form = ApiForms.BotMatch(bot.TotalMatch).data;
        WWW _www = new WWW(_url, _form, Headers);
        StartCoroutine(EMatchBot(_www));
    }

    public void LiderBoard()
    {
        string _url = ApiEndPoints.host+ApiEndPoints.top50;
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        WWW _www = new WWW(_url, null, Headers);
        StartCoroutine(EGetTop50(_www));
    }

    public void Date()
    {
        string _url = ApiEndPoints.host+ApiEndPoints.Date;
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Authorization",DataIO.ReadDataStr("token_type") + " " +DataIO.ReadDataStr("access_token"));
        WWW _www = new WWW(_url, null, Headers);
        StartCoroutine(EDate(_www));
    }

    public void GetCountry()
    {
        // Starts the registration chain; the IP service is called without a backend host or
        // headers.
        WWW _www = new WWW(ApiEndPoints.Ip);
        StartCoroutine(getip(_www));
    }

    public void Internet()
    {
        string _url = ApiEndPoints.host + ApiEndPoints.Internet;
        WWW _www = new WWW(_url);
        StartCoroutine(EInternet(_www));
    }

    /// <summary>
    /// Requests a token with a form-encoded password grant; on success EToken stores the token and
    /// calls Login.
    /// </summary>
    public  void Token()
    {
        Dictionary<string, string> Headers = new Dictionary<string, string>();
        Headers.Add("Accept", "application/json");
        Headers.Add("Content-Type", "application/x-www-form-urlencoded");
        var _form = ApiForms.Token().data;
        var _www = new WWW(ApiEndPoints.host + ApiEndPoints.Token, _form, Headers);
        StartCoroutine(EToken(_www));
    }

    private IEnumerator EToken(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        
        // Slot 17 tracks the token request, and slot 0 is overwritten by whichever request last
        // changed state.
        ApiMsg.Api[17] = Default.API_RUNNING;
        yield return www;
        if (www.error == null)
        {
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[17] = Default.API_FINISH;
            // expires_in is parsed into the Token object but is not stored.
            Token jToken = JsonMapper.ToObject<Token>(www.text);
            DataIO.AddStr("token_type", jToken.token_type);
            DataIO.AddStr("access_token", jToken.access_token);
            // Saving is required before Login, because Login reads the token through PlayerPrefs
            // rather than from DataIO's staged dictionary.
            DataIO.DataSave();

            Login();
        }
        else
        {
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[17] = Default.API_FAIL;
        }
    }


    private IEnumerator ELogin(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[3] = Default.API_RUNNING;
        yield return www;
        // The error string is stored even on success, where it is null and clears an earlier
        // error.
        ApiMsg.ELogin = www.error;
        if (www.error==null)
        {
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[3] = Default.API_FINISH; 
            // int.Parse throws if the body is not a plain integer, which ends the coroutine after
            // the slots were already marked finished.
            DataIO.AddInt(UserKeys.UserId, int.Parse(www.text));
            DataIO.DataSave();
            // GetUser builds its URL from the saved UserId, so the DataSave above must run first.
            GetUser();
        }
        else
        {
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[3] = Default.API_FAIL;
            ApiMsg.message = "Login failed. ApiCall stopped.";
        }
        
    }

    private IEnumerator ERegister(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[2] = Default.API_RUNNING;
        // Slot 2 tracks the HTTP request itself, while slot 10 tracks whether the server accepted
        // the account.
        ApiMsg.Api[10] = Default.API_RUNNING;
        yield return www;
        ApiMsg.ERegister = www.error;
        if (www.error == null)
        {
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[2] = Default.API_FINISH;
            // A body of exactly "false" means the name was rejected: slot 0 is set back to failed
            // even though the transport slot 2 stays finished.
            if (www.text == "false")
            {
                ApiMsg.Api[0] = Default.API_FAIL;
                ApiMsg.Api[10] = Default.API_FAIL;
                ApiMsg.message = "Username is already registered. ApiiCall Stopped";
            }
            else
            {
                ApiMsg.Api[0] = Default.API_FINISH;
                ApiMsg.Api[10] = Default.API_FINISH;
                // Any other body counts as success and continues the chain with a token request.
                Token();
            }
        }
        else
        {
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[2] = Default.API_FAIL;
            ApiMsg.message = "Register Fail. ApiCall Stopped.";
        }
    }



    private IEnumerator EUpdate(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[5] = Default.API_RUNNING;
        ApiMsg.Api[10] = Default.API_RUNNING;
        yield return www;
        ApiMsg.EUpdate = www.error;
        if (www.error == null)
        {
            // Slot 10 reflects the server's answer, "true" or anything else, while slots 0 and 5
            // report only that the request completed.
            if (www.text=="true")
            {
                ApiMsg.Api[10] = Default.API_FINISH; 
            }
            else
            {
                ApiMsg.Api[10] = Default.API_FAIL;
            }
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[5] = Default.API_FINISH;
        }
        else
        {
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[5] = Default.API_FAIL;
            ApiMsg.message = "Update failed. ApiCall stopped.";
        }
    }

    private IEnumerator EScore(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[7] = Default.API_RUNNING;
        yield return www;
        ApiMsg.EScore = www.error;
        if (www.error == null)
        {
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[7] = Default.API_FINISH;
            // On success the server's response body replaces ApiMsg.message.
            ApiMsg.message = www.text;
        }
        else
        {
            ApiMsg.message = "Score failed. ApiCall stopped.";
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[7] = Default.API_FAIL;
        }
    }

    private IEnumerator EMatch(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[8] = Default.API_RUNNING;
        yield return www;
        ApiMsg.EMatch = www.error;
        if (www.error == null)
        {
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[8] = Default.API_FINISH;
        }
        else
        {
            ApiMsg.message = "Golds failed. ApiCall stopped";
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[8] = Default.API_FAIL;
        }
    }

    private IEnumerator EShopping(WWW www)
    {
        ApiMsg.Api[15] = Default.API_RUNNING;
        ApiMsg.Api[0] = Default.API_RUNNING;
        yield return www;
        if (www.error == null)
        {
            ApiMsg.Api[15] = Default.API_FINISH;
            ApiMsg.Api[0] = Default.API_FINISH;
        }
        else
        {
            ApiMsg.message = "Shopping failed. ApiCall stopped";
            ApiMsg.Api[15] = Default.API_FAIL;
            ApiMsg.Api[0] = Default.API_FAIL;
        }
    }

    private IEnumerator EGetUser(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[4] = Default.API_RUNNING;
        yield return www;
        ApiMsg.EGetUser = www.error;
        if (www.error == null)
        {
            User jUser = JsonMapper.ToObject<User>(www.text);
            // The locally stored password replaces whatever the response held, so the copy written
            // to disk keeps the password the player entered.
            jUser.Password = DataIO.ReadDataStr(UserKeys.Password);
            // UserClassToDisc skips any string field the JSON left null, so those keys keep their
            // previous values.
            UserIO.UserClassToDisc(jUser);
            DataIO.DataSave();
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[4] = Default.API_FINISH;
        }
        else
        {
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[4] = Default.API_FAIL;
            ApiMsg.message = "Get failed. ApiCall stopped";
        }
    }

    private IEnumerator EScoreBot(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[9] = Default.API_RUNNING;
        yield return www;
        ApiMsg.EScoreBot = www.error;
        if (www.error == null)
        {
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[9] = Default.API_FINISH;
        }
        else
        {
            ApiMsg.message = "ScoreBot failed. ApiCall stopped.";
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[9] = Default.API_FAIL;
        }
    }

    private IEnumerator EMatchBot(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[13] = Default.API_RUNNING;
        yield return www;
        ApiMsg.EMatchBot = www.error;
        if (www.error == null)
        {
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[13] = Default.API_FINISH;
        }
        else
        {
            ApiMsg.message = "MatchBot failed. ApiCall stopped";
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[13] = Default.API_FAIL;
        }

    }

    private IEnumerator EGetBot(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[6] = Default.API_RUNNING;
        yield return www;
        // Incremented before the error check, so the count includes failed requests.
        botstate++;
        ApiMsg.EGetBot = www.error;
        if (www.error == null)
        {
            Bot jBot = JsonMapper.ToObject<Bot>(www.text);
            // On success the parsed bot goes to BotPool; on failure nothing is added.
            BotPool.BotAdd(jBot);
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[6] = Default.API_FINISH;
        }
        else
        {
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[6] = Default.API_FAIL;
            ApiMsg.message = "Getbot failed. ApiCall stopped";
        }
                

    }

    private IEnumerator EGetTop50(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[14] = Default.API_RUNNING;
        yield return www;
        if (www.error == null)
        {
            UserLeaderBoard[] lider = JsonMapper.ToObject<UserLeaderBoard[]>(www.text);
            // Requires a scene object named "UI Root" that has a UIControl component; without it
            // this line throws and the slots stay marked running.
            GameObject.Find("UI Root").GetComponent<UIControl>().Top50Users = lider;
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[14] = Default.API_FINISH;
        }
        else
        {
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[14] = Default.API_FAIL;
            ApiMsg.message = "liderboard api fail";
        }
    }

    private IEnumerator EDate(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[16] = Default.API_RUNNING;
        yield return www;
        if (www.error == null)
        {
            Date nDate = JsonMapper.ToObject<Date>(www.text);
            GameObject.Find("UI Root").GetComponent<UIControl>().date = nDate;
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[16] = Default.API_FINISH;
        }
        else
        {
            // On failure the UI still receives a Date, with Day and Month left at 0.
            Date nDate = new Date();
            GameObject.Find("UI Root").GetComponent<UIControl>().date = nDate;
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[16] = Default.API_FAIL;
        }
    }

    private IEnumerator getip(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[11] = Default.API_RUNNING;
        string ip = string.Empty;
        yield return www;
        if (www.error == null)
        {
            JsonData json = JsonMapper.ToObject(www.text);
            // The IP is read from the "ip" field of the JSON and appended to the location URL for
            // the second lookup.
            ip = json["ip"].ToString();
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[11] = Default.API_FINISH;
            WWW _www = new WWW(ApiEndPoints.IpLocation + ip);
            StartCoroutine(getcountry(_www));
        }
        else
        {
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[11] = Default.API_FAIL;
            ApiMsg.message = "Ip Address Not Found. ApiCall Stopped.";
        }
    }

    private IEnumerator getcountry(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[1] = Default.API_RUNNING;
        string _country = string.Empty;
        yield return www;
        if (www.error == null)
        {
            JsonData jdata = JsonMapper.ToObject(www.text);
            // The country is saved before Register runs, because ApiForms.Register reads Country
            // from PlayerPrefs.
            _country = jdata["country"].ToString();
            DataIO.AddStr(UserKeys.Country, _country);
            DataIO.DataSave();
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[1] = Default.API_FINISH;
            Register();
        }
        else
        {
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[1] = Default.API_FAIL;
            ApiMsg.message = "Country not Found. ApiCall Stopped.";
        }
    }

    private IEnumerator EInternet(WWW www)
    {
        ApiMsg.Api[0] = Default.API_RUNNING;
        ApiMsg.Api[12] = Default.API_RUNNING;
        yield return www;
        // The error string is stored on every completion, so a later success clears the previous
        // error to null.
        ApiMsg.EInternet = www.error;
        if (www.error == null)
        {
            ApiMsg.Api[0] = Default.API_FINISH;
            ApiMsg.Api[12] = Default.API_FINISH;
        }
        else
        {
            ApiMsg.message = "Internet failed. ApiCall stopped.";
            ApiMsg.Api[0] = Default.API_FAIL;
            ApiMsg.Api[12] = Default.API_FAIL;
        }
    }

}

/// <summary>
/// Paths are joined to host by plain concatenation; paths ending in a slash get an id appended by
/// the caller.
/// </summary>
internal static class ApiEndPoints
{
    public static string host = "https://game-backend.example/";

    public static string getuser = "Api/User/";

    public static string register = "Api/UserRegister";

    public static string login = "Api/User";

    public static string update = "Api/User/update/";

    public static string Score = "Api/UserInfo/score/";

    public static string Match = "Api/UserInfo/match/";

    public static string Shopping = "Api/Shopping";

    public static string getbot = "Api/BotInfo/0";

    public static string botscore = "Api/BotInfo/score/";

    public static string botmatch = "Api/BotInfo/match/";

    public static string top50 = "Api/LeaderBoard/top50";

    public static string Date = "Api/Date";

    public static string Token = "token";

    public static string Ip = "https://api.ipify.org/?format=json";

    public static string IpLocation = "http://ip-api.com/json/"; // + Ip

    public static string Internet = "Api/test";
}
