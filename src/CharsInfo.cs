/*
 * Stores GameObject references, assigned in the inspector, for six character slots: two players,
 * two bots and two Sablon. It has no methods, so it only holds these references.
 */
using UnityEngine;

public class CharsInfo : MonoBehaviour {

    // Player 1
    public GameObject[] HairPlayer1;
    /// <summary>
    /// Each slot has one eye object and arrays for its hair, skin, Tsirt, Short and Boot parts.
    /// </summary>
    public GameObject EyePlayer1;
    public GameObject[] SkinPlayer1;
    public GameObject[] TsirtPlayer1;
    public GameObject[] ShortPlayer1;
    public GameObject[] BootPlayer1;

    // Player 2
    public GameObject[] HairPlayer2;
    public GameObject EyePlayer2;
    public GameObject[] SkinPlayer2;
    public GameObject[] TsirtPlayer2;
    public GameObject[] ShortPlayer2;
    public GameObject[] BootPlayer2;

    // Bot 1
    public GameObject[] HairBot1;
    public GameObject EyeBot1;
    public GameObject[] SkinBot1;
    public GameObject[] TsirtBot1;
    public GameObject[] ShortBot1;
    public GameObject[] BootBot1;

    // Bot 2
    public GameObject[] HairBot2;
    public GameObject EyeBot2;
    public GameObject[] SkinBot2;
    public GameObject[] TsirtBot2;
    public GameObject[] ShortBot2;
    public GameObject[] BootBot2;

    // Sablon 1
    public GameObject[] HairSablon1;
    /// <summary>
    /// The Sablon slots repeat the same six fields as the player and bot slots above.
    /// </summary>
    public GameObject EyeSablon1;
    public GameObject[] SkinSablon1;
    public GameObject[] TsirtSablon1;
    public GameObject[] ShortSablon1;
    public GameObject[] BootSablon1;

    // Sablon 2
    public GameObject[] HairSablon2;
    public GameObject EyeSablon2;
    public GameObject[] SkinSablon2;
    public GameObject[] TsirtSablon2;
    public GameObject[] ShortSablon2;
    public GameObject[] BootSablon2;
     
}
