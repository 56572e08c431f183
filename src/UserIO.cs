/*
 * Maps User fields onto fixed PlayerPrefs keys: UserKeys supplies the key names, and UserIO writes
 * a User through DataIO and saves, or rebuilds one from the saved values. The match count is
 * stored under "Match" and the items under "Inventory", not under their User property names.
 * SetUpUserData fills every key with the placeholder "0" or 0, which marks a fresh install in
 * GameUser.
 */
using UnityEngine;

internal static class UserKeys
{
    private static string _UserId = "UserId";
    private static string _UserName = "UserName";
    private static string _Password = "Password";
    private static string _Mail = "Mail";
    private static string _Country = "Country";
    private static string _Score = "Score";
    private static string _Match = "Match";
    private static string _Inventory = "Inventory";
    /// <summary>
    /// GameUser compares the value under this key with "loged" to decide between logging in and
    /// registering.
    /// </summary>
    private static string _First = "first";
    
    public static string UserId
    {
        get { return _UserId; }
    }

    public static string UserName
    {
        get { return _UserName; }
    }

    public static string Password
    {
        get { return _Password; }
    }

    public static string Mail
    {
        get { return _Mail; }
    }

    public static string Country
    {
        get { return _Country; }
    }

    public static string Score
    {
        get { return _Score; }
    }

    public static string Match
    {
        get { return _Match; }
    }

    public static string Inventory
    {
        get { return _Inventory; }
    }

    public static string First
    {
        get { return _First; }
    }
}

internal static class UserIO
{
    public static void SetUpUserData()
    {
        DataIO.AddInt(UserKeys.UserId, 0);
        DataIO.AddStr(UserKeys.UserName, "0");
        DataIO.AddStr(UserKeys.Password, "0");
        DataIO.AddStr(UserKeys.Mail, "0");
        DataIO.AddStr(UserKeys.Country, "0");
        DataIO.AddInt(UserKeys.Score, 0);
        DataIO.AddInt(UserKeys.Match, 0);
        // This placeholder has no dash, so InventoryIO.ReadItem returns an empty array for it.
        DataIO.AddStr(UserKeys.Inventory, "0");               
        DataIO.DataSave();
    }

    public static void UserClassToDisc(User user)
    {

        // Null string fields are skipped by DataIO.AddStr, so those keys keep their previous saved
        // values.
        DataIO.AddInt(UserKeys.UserId, user.UserId);
        DataIO.AddStr(UserKeys.UserName, user.UserName);
        DataIO.AddStr(UserKeys.Password, user.Password);
        DataIO.AddStr(UserKeys.Mail, user.Mail);
        DataIO.AddStr(UserKeys.Country, user.Country);
        DataIO.AddInt(UserKeys.Score, user.Score);
        DataIO.AddInt(UserKeys.Match, user.TotalMatch);
        DataIO.AddStr(UserKeys.Inventory, user.Items);
        DataIO.DataSave();
    }
    public static User DiscToUserClass()
    {
        // Built from PlayerPrefs only, so staged but unsaved values are not included, and missing
        // keys give 0 or an empty string.
        User nUser = new User
        {
            UserId = DataIO.ReadDataInt(UserKeys.UserId),
            UserName = DataIO.ReadDataStr(UserKeys.UserName),
            Password = DataIO.ReadDataStr(UserKeys.Password),
            Mail = DataIO.ReadDataStr(UserKeys.Mail),
            Country = DataIO.ReadDataStr(UserKeys.Country),
            Score = DataIO.ReadDataInt(UserKeys.Score),
            TotalMatch = DataIO.ReadDataInt(UserKeys.Match),
            Items = DataIO.ReadDataStr(UserKeys.Inventory)
        };
        return nUser;
    }
}
