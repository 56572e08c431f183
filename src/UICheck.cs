/*
 * Loads the Music, SFX and two-button preferences from PlayerPrefs, shows them as check marks, and
 * keeps them in one Settings instance shared with UIControl and Controller. Check flips one
 * preference by name, saving "true" or "false" and updating both the private flag and Settings.
 * Update plays source 4 while the GamePlay panel is hidden and source 9 while it is fully shown.
 * Start needs Audios to have filled its array with at least ten sources.
 */
using UnityEngine;

public class UICheck : MonoBehaviour {

    public GameObject CheckMarkMusic, CheckMarkSFX, CheckMarkTwo;
    /// <summary>
    /// Private copies of the three Settings flags; Check and Update read these rather than
    /// Settings.
    /// </summary>
    bool music, SFX, Two;
    Settings Setting;
    /// <summary>
    /// The array Audios builds in Awake; Awake runs before Start, so it is already filled when
    /// Start copies it.
    /// </summary>
    AudioSource[] audios;
    UIPanel GamePlay;

    void Start()
    {
        GamePlay = GameObject.Find("UIComponents").GetComponent<UIComponents>().GamePlay;
        audios = GameObject.Find("Audios").GetComponent<Audios>().audios;
        Setting = new Settings();
        // Any stored value other than "true" counts as off, but a missing key reads as an empty
        // string and counts as on, so a fresh install starts with all three enabled.
        if (PlayerPrefs.GetString("Music") == "true" || PlayerPrefs.GetString("Music") == string.Empty|| PlayerPrefs.GetString("Music") == null)
        {
            Setting.Music = true;
            music = true;
            audios[4].Play();
        }
        else
        {
            Setting.Music = false;
           music = false;
            audios[4].Stop();
        }

        if (PlayerPrefs.GetString("SFX") == "true" || PlayerPrefs.GetString("SFX") == string.Empty || PlayerPrefs.GetString("SFX") == null)
        {
            Setting.SFX = true;
            SFX = true;
        }
        else
        {
            Setting.SFX = false;
            SFX = false;
        }

        if (PlayerPrefs.GetString("Two") == "true" || PlayerPrefs.GetString("Two") == string.Empty || PlayerPrefs.GetString("Two") == null)
        {
            Setting.TwoButton = true;
            Two = true;
        }
        else
        {
            Setting.TwoButton = false;
            Two = false;
        }
        // first is copied from UIControl's current Settings before that object is replaced below,
        // so its value carries over.
        Setting.first = GameObject.Find("UI Root").GetComponent<UIControl>().Setting.first;
        
        CheckMarkMusic.SetActive(Setting.Music);
        CheckMarkSFX.SetActive(Setting.SFX);
        CheckMarkTwo.SetActive(Setting.TwoButton);
        
        // Both components receive the same instance, so Check's later in-place edits show through
        // either reference.
        GameObject.Find("UI Root").GetComponent<UIControl>().Setting = Setting;
        GameObject.Find("dontdestroy").GetComponent<Controller>().setting = Setting;
    }


    /// <summary>
    /// name must be exactly "Music", "SFX" or "Two Button"; any other string changes nothing but
    /// still reassigns UIControl.Setting.
    /// </summary>
    public void Check(string name)
    {
        if (name == "Music")
        {
            if (music == true)
            {
                PlayerPrefs.SetString("Music", "false");
                CheckMarkMusic.SetActive(false);
                Setting.Music = false;
              music = false;
                audios[4].Stop();
                // Both tracks are stopped so that turning music off also silences the gameplay
                // track.
                audios[9].Stop();
            }
            else
            {
                PlayerPrefs.SetString("Music", "true");
                CheckMarkMusic.SetActive(true);
                Setting.Music = true; 
                music =true;
                // Only source 4 starts here; if the GamePlay panel is fully shown, Update swaps to
                // source 9 on the next frame.
                audios[4].Play();
            }
        }

        if (name == "SFX")
        {
            if (SFX == true)
            {
                PlayerPrefs.SetString("SFX", "false");
                CheckMarkSFX.SetActive(false);
                Setting.SFX = false;
                SFX = false;
            }
            else
            {
                PlayerPrefs.SetString("SFX", "true");
                CheckMarkSFX.SetActive(true);
                Setting.SFX = true;
                SFX = true;
            }
        }

        if (name == "Two Button")
        {
            if (Two == true)
            {
                PlayerPrefs.SetString("Two", "false");
                CheckMarkTwo.SetActive(false);
                Setting.TwoButton = false;
                Two = false;
            }
            else
            {
                PlayerPrefs.SetString("Two", "true");
                CheckMarkTwo.SetActive(true);
                Setting.TwoButton = true;
                Two = true;
            }
            // The second pair of press buttons is shown or hidden at once to match the new
            // two-button state.
            GameObject.Find("UIComponents").GetComponent<UIComponents>().PressButton2Right.SetActive(Setting.TwoButton);
            GameObject.Find("UIComponents").GetComponent<UIComponents>().PressButton2Left.SetActive(Setting.TwoButton);
        }
        GameObject.Find("UI Root").GetComponent<UIControl>().Setting = Setting;
    }

    void Update()
    {
        // Alpha is compared exactly, so while the panel sits between 0 and 1 neither branch runs
        // and the current track keeps playing.
        if (audios[4].isPlaying == false && GamePlay.alpha == 0 && music == true)
        {
            audios[4].Play();
            audios[9].Stop();
        }

        // The isPlaying checks stop a track from restarting every frame, yet source 9 starts again
        // whenever it ends during play; with music off, neither branch runs.
        if (audios[9].isPlaying == false && GamePlay.alpha == 1 && music == true)
        {
            audios[4].Stop();
            audios[9].Play();
        }
    }

}
