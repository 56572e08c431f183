/// <summary>
/// Builds the POST bodies that ApiCall sends, creating a new WWWForm on every call. Most forms read
/// their values straight from PlayerPrefs through DataIO, so a value staged with DataIO.AddStr or
/// AddInt is sent only after DataIO.DataSave has run; otherwise the old saved value goes out. Unset
/// keys read as an empty string or 0. The two bot forms take their number as an argument instead.
/// Register and Update send the same four account fields, while Token sends a password grant whose
/// field names are lowercase, unlike the other forms.
/// </summary>
public static class ApiForms
{

    public static UnityEngine.WWWForm Register()
    {
        UnityEngine.WWWForm dataForm = new UnityEngine.WWWForm();
        dataForm.AddField("UserName", DataIO.ReadDataStr(UserKeys.UserName));
        dataForm.AddField("Password", DataIO.ReadDataStr(UserKeys.Password));
        dataForm.AddField("Mail", DataIO.ReadDataStr(UserKeys.Mail));
        dataForm.AddField("Country", DataIO.ReadDataStr(UserKeys.Country));
        return dataForm;
    }


    public static UnityEngine.WWWForm Login()
    {
        UnityEngine.WWWForm dataForm = new UnityEngine.WWWForm();
        dataForm.AddField("UserName", DataIO.ReadDataStr(UserKeys.UserName));
        dataForm.AddField("Password", DataIO.ReadDataStr(UserKeys.Password));
        return dataForm;
    }

    public static UnityEngine.WWWForm Update()
    {
        UnityEngine.WWWForm dataForm = new UnityEngine.WWWForm();
        dataForm.AddField("UserName", DataIO.ReadDataStr(UserKeys.UserName));
        dataForm.AddField("Password", DataIO.ReadDataStr(UserKeys.Password));
        dataForm.AddField("Mail", DataIO.ReadDataStr(UserKeys.Mail));
        dataForm.AddField("Country", DataIO.ReadDataStr(UserKeys.Country));
        return dataForm;
    }

    public static UnityEngine.WWWForm Match()
    {
        UnityEngine.WWWForm dataForm = new UnityEngine.WWWForm();
        dataForm.AddField("TotalMatch", DataIO.ReadDataInt(UserKeys.Match));
        return dataForm;
    }

    public static UnityEngine.WWWForm Score()
    {
        UnityEngine.WWWForm dataForm = new UnityEngine.WWWForm();
        dataForm.AddField("Score", DataIO.ReadDataInt(UserKeys.Score));
        return dataForm;
    }

    public static UnityEngine.WWWForm Shopping()
    {
        UnityEngine.WWWForm dataForm = new UnityEngine.WWWForm();
        dataForm.AddField("Id", DataIO.ReadDataInt(UserKeys.UserId));
        dataForm.AddField("Items", DataIO.ReadDataStr(UserKeys.Inventory));
        return dataForm;
    }

    public static UnityEngine.WWWForm BotScore(int score)
    {
        UnityEngine.WWWForm dataForm = new UnityEngine.WWWForm();
        dataForm.AddField("Score", score);
        return dataForm;
    }

    public static UnityEngine.WWWForm BotMatch(int match)
    {
        UnityEngine.WWWForm dataForm = new UnityEngine.WWWForm();
        dataForm.AddField("TotalMatch", match);
        return dataForm;
    }

    public static UnityEngine.WWWForm Token()
    {
        UnityEngine.WWWForm dataForm = new UnityEngine.WWWForm();
        dataForm.AddField("grant_type", "password");
        dataForm.AddField("username", DataIO.ReadDataStr(UserKeys.UserName));
        dataForm.AddField("password", DataIO.ReadDataStr(UserKeys.Password));
        return dataForm;
    }
}
