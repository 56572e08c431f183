/*
 * Stores key-value data in two stages: the Add methods only stage values in static dictionaries,
 * DataSave copies every staged entry to PlayerPrefs, and the Read methods go to PlayerPrefs
 * directly. As a result, an added value that has not been saved is invisible to every read.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataIO 
{
    private static Dictionary<string, int> DataInt = new Dictionary<string, int>();
    private static Dictionary<string, string> DataStr = new Dictionary<string, string>();
    public static void AddInt(string key, int value)
    {
        if (key != string.Empty && key != null)
        {
            if (DataInt.ContainsKey(key))
            {
                DataInt[key] = value;
            }
            else
            {
                DataInt.Add(key, value);
            }
        }
    }
    public static void AddStr(string key, string str)
    {
        // An entry with an empty key or a null string is dropped silently, and the earlier value
        // stays.
        if (key != string.Empty && str != null)
        {
            if (DataStr.ContainsKey(key))
            {
                DataStr[key] = str;
            }
            else
            {
                DataStr.Add(key, str);
            }
        }
    }

    /// <summary>
    /// Removes only the staged copy; a value already written to PlayerPrefs stays and can still be
    /// read.
    /// </summary>
    public static void DataDel(string key, DataType type)
    {
        if (type == DataType.Int)
        {
            DataInt.Remove(key);
        }
        else if (type == DataType.Str)
        {
            DataStr.Remove(key);
        }
    }

    public static void DelAll()
    {
        DataInt.Clear();
        DataStr.Clear();
    }

    /// <summary>
    /// Staged entries are not cleared after saving, so every later save writes all of them again.
    /// </summary>
    public static void DataSave()
    {
        foreach (var item in DataInt.Keys)
        {
            PlayerPrefs.SetInt(item, DataInt[item]);
        }

        foreach (var item in DataStr.Keys)
        {
            PlayerPrefs.SetString(item, DataStr[item]);
        }
        PlayerPrefs.Save();
    }
    
    public static int ReadDataInt(string key)
    {
        // A missing key reads as 0 here and as an empty string in ReadDataStr.
        return PlayerPrefs.GetInt(key);
    }

    public static string ReadDataStr(string key)
    {
        return PlayerPrefs.GetString(key);
    }
}
