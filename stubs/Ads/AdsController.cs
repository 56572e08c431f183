// Stand-in for the ad services: both are always ready; a rewarded AdColony video "ends" at once
// and, as the service does, sends AdColonyFinished to "UI Root"; an AdMob ad only says so.
using System;
using UnityEngine;

public class AdsController : MonoBehaviour
{
    public bool AdColonyReady = true;
    public bool AdmobReady = true;

    public void AdColonyShow()
    {
        Console.WriteLine("ad: AdColony video played");
        GameObject.Find("UI Root").SendMessage("AdColonyFinished");
    }

    public void AdmobShow() => Console.WriteLine("ad: AdMob ad shown");
}
