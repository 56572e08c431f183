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

    public static void DataSave()
    {
        int _value;
        string _str;
        foreach (var item in DataInt.Keys)
        {
            _value = DataInt[item];
            PlayerPrefs.SetInt(item, _value);
        }

        foreach (var item in DataStr.Keys)
        {
            _str = DataStr[item];
            PlayerPrefs.SetString(item, _str);
        }
        PlayerPrefs.Save();
    }
    
    public static int ReadDataInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static string ReadDataStr(string key)
    {
        return PlayerPrefs.GetString(key);
    }
}
