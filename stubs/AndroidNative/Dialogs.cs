// Stand-in for the Android native dialog plug-in: Create shows a dialog, which stays open until
// the host answers it; the answer raises ActionComplete.
using System;
using System.Collections.Generic;

public abstract class AndroidPopUpBase
{
    public static readonly List<AndroidPopUpBase> Open = new List<AndroidPopUpBase>();
    public string title, message;
    public event Action<AndroidDialogResult> ActionComplete;

    protected static T Show<T>(T popUp, string title, string message) where T : AndroidPopUpBase
    {
        popUp.title = title;
        popUp.message = message;
        Open.Add(popUp);
        return popUp;
    }

    public void Answer(AndroidDialogResult result)
    {
        Open.Remove(this);
        ActionComplete?.Invoke(result);
    }
}

public class AndroidDialog : AndroidPopUpBase
{
    public static AndroidDialog Create(string title, string message) => Show(new AndroidDialog(), title, message);
}

public class AndroidMessage : AndroidPopUpBase
{
    public static AndroidMessage Create(string title, string message) => Show(new AndroidMessage(), title, message);
}

public class AndroidRateUsPopUp : AndroidPopUpBase
{
    public string url;
    public static AndroidRateUsPopUp Create(string title, string message, string url) =>
        Show(new AndroidRateUsPopUp { url = url }, title, message);
}
