/*
 * Stores colors in PlayerPrefs for each character number and player or bot type, and rebuilds them
 * from a dash-separated string. StructToDisc writes each channel under its own key. DiscToString
 * reads the four keys back into "a-r-g-b-" text, and StringToStruct parses that text into a Color.
 * The static fields a, r, g and b are scratch buffers that every method overwrites on each call.
 */
using UnityEngine;

static class ColorIO
{
    /// <summary>
    /// Receives the raw input whenever StringToStruct throws while parsing.
    /// </summary>
    public static string test =string.Empty;
    /// <summary>
    /// Keys are built as channel name, then character number, then enum member name, so Char 3
    /// gives "red3" followed by the type's name.
    /// </summary>
    static string a = string.Empty, r = string.Empty, g = string.Empty, b = string.Empty, aKey = "alpha", rKey = "red", gKey = "green", bKey = "blue";
    public static void StructToDisc(Color clr, int Char, typePlayer type)
    {
        // Format "0.#########" keeps up to nine decimals and drops trailing zeros, so 0.5f becomes
        // "0.5" and 1f becomes "1".
        a = clr.a.ToString("0.#########");
        r = clr.r.ToString("0.#########");
        g = clr.g.ToString("0.#########");
        b = clr.b.ToString("0.#########");

        PlayerPrefs.SetString(aKey + Char.ToString() + type.ToString(), a);
        PlayerPrefs.SetString(rKey + Char.ToString() + type.ToString(), r);
        PlayerPrefs.SetString(gKey + Char.ToString() + type.ToString(), g);
        PlayerPrefs.SetString(bKey + Char.ToString() + type.ToString(), b);

        // Save writes the four values to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }



    public static string DiscToString(int Char, typePlayer type)
    {
      
        a = PlayerPrefs.GetString(aKey + Char.ToString() + type.ToString());
        r = PlayerPrefs.GetString(rKey + Char.ToString() + type.ToString());
        g = PlayerPrefs.GetString(gKey + Char.ToString() + type.ToString());
        b = PlayerPrefs.GetString(bKey + Char.ToString() + type.ToString());
           
        // GetString returns an empty string for a missing key, so an unsaved color comes back as
        // "0-0-0-0-".
        if (a == string.Empty || a == null) a = "0";
        if (r == string.Empty || r == null) r = "0";
        if (g == string.Empty || g == null) g = "0";
        if (b == string.Empty || b == null) b = "0";

        // The trailing dash makes Split produce five parts: alpha, red, green, blue and an empty
        // last entry.
        return a + "-" + r + "-" + g + "-" + b + "-";
    }



    public static Color StringToStruct(string clr)
    {
        if (clr == string.Empty || clr == null)
        {
            return Color.red;
        }
        string[] ColorString = clr.Split('-');
        Color _Color = new Color();
        if (clr == string.Empty || clr == null)
        {
            return Color.red;
        }
        for (int i = 0; i < ColorString.Length; i++)
        {
          
            // Blank parts, such as the empty piece after the trailing dash, become "0" before
            // parsing.
            if (ColorString[i] == "-" || ColorString[i] == string.Empty || ColorString[i] == " ")
                    ColorString[i] = "0";          
        }
        try
        {
            // Alpha is always forced to 1 and part 0 is ignored, so a stored alpha never reaches
            // the result and "0-0-0-0-" yields opaque black.
            _Color.a = 1;
            _Color.r = float.Parse(ColorString[1]);
            _Color.g = float.Parse(ColorString[2]);
            _Color.b = float.Parse(ColorString[3]);
        }
        catch (System.Exception)
        {
            // When a part fails to parse or is missing, channels set before the failure keep their
            // values and the rest stay 0.
            test = clr;
        }
        
        return _Color;
    }





    /// <summary>
    /// Same as the typePlayer overload but keyed by the typeBot member name, so player and bot
    /// colors are kept apart unless the two enums share a member name.
    /// </summary>
    public static void StructToDisc(Color clr, int Char, typeBot type)
    {
        a = clr.a.ToString("0.#########");
        r = clr.r.ToString("0.#########");
        g = clr.g.ToString("0.#########");
        b = clr.b.ToString("0.#########");

        PlayerPrefs.SetString(aKey + Char.ToString() + type.ToString(), a);
        PlayerPrefs.SetString(rKey + Char.ToString() + type.ToString(), r);
        PlayerPrefs.SetString(gKey + Char.ToString() + type.ToString(), g);
        PlayerPrefs.SetString(bKey + Char.ToString() + type.ToString(), b);

        PlayerPrefs.Save();
    }

    /// <summary>
    /// Bot counterpart of DiscToString; missing keys likewise read as "0".
    /// </summary>
    public static string DiscToString(int Char, typeBot type)
    {
      
        a = PlayerPrefs.GetString(aKey + Char.ToString() + type.ToString());
        r = PlayerPrefs.GetString(rKey + Char.ToString() + type.ToString());
        g = PlayerPrefs.GetString(gKey + Char.ToString() + type.ToString());
        b = PlayerPrefs.GetString(bKey + Char.ToString() + type.ToString());
     
        if (a == string.Empty || a == null) a = "0";
        if (r == string.Empty || r == null) r = "0";
        if (g == string.Empty || g == null) g = "0";
        if (b == string.Empty || b == null) b = "0";
       

        return a + "-" + r + "-" + g + "-" + b + "-";
    }





}
