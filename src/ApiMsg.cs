/// <summary>
/// State of each ApiCall request slot, read by UIControl through GameUser.ApiMessage.
/// </summary>
public static class ApiMsg
{
    public static int[] Api = new int[18];
    public static string message;

    public static string ELogin;
    public static string ERegister;
    public static string EUpdate;
    public static string EScore;
    public static string EMatch;
    public static string EMatchBot;
    public static string EGetUser;
    public static string EScoreBot;
    public static string EGetBot;
    public static string EInternet;
}

/// <summary>
/// Slot states: 0 idle, 1 running, 2 success, 3 failure.
/// </summary>
public static class Default
{
    public const int API_STOP = 0;
    public const int API_RUNNING = 1;
    public const int API_FINISH = 2;
    public const int API_FAIL = 3;
}
