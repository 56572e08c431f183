/*
 * Keeps the inventory as one PlayerPrefs string in which every item code is followed by a dash, so
 * codes 3 and 5 are stored as "3-5-". Each method reads the string, changes it, stages it through
 * DataIO, and saves it at once.
 */
using UnityEngine;

internal static class InventoryIO
{
    public static void AddItem(int code)
    {
        string _itemstring = string.Empty;
        _itemstring += DataIO.ReadDataStr(UserKeys.Inventory);
        _itemstring += code + "-";
        DataIO.AddStr(UserKeys.Inventory, _itemstring);
        DataIO.DataSave();
    }

    public static int[] ReadItem()
    {
        string _itemstring = string.Empty;
        _itemstring += DataIO.ReadDataStr(UserKeys.Inventory);
        if (_itemstring != string.Empty)
        {
            string[] _tmpcodelist = _itemstring.Split('-');
            // The trailing dash makes Split return an empty last part, which is skipped: "3-5-"
            // splits into "3", "5" and "", giving two items.
            int[] _itemlist = new int[_tmpcodelist.Length - 1];
            for (int i = 0; i < _itemlist.Length; i++)
            {
                _itemlist[i] = System.Convert.ToInt32(_tmpcodelist[i]);
            }
            return _itemlist;
        }
        // Only an empty string returns {0}; the placeholder "0" written by SetUpUserData splits
        // into one part and gives an empty array.
        return new int[] { 0};
    }

    public static void DelItem(int code)
    {
        string _itemstring = string.Empty;
        _itemstring += DataIO.ReadDataStr(UserKeys.Inventory);
        string[] _tmpcodelist = _itemstring.Split('-');
        int[] _itemlist = new int[_tmpcodelist.Length - 1];
        for (int i = 0; i < _itemlist.Length; i++)
        {
            _itemlist[i] = System.Convert.ToInt32(_tmpcodelist[i]);
        }

        for (int i = 0; i < _itemlist.Length; i++)
        {
            if (_itemlist[i] == code)
            {
                // Every copy of the code is zeroed, so duplicates are removed together; zero
                // serves as the removal marker, so code 0 is dropped too.
                _itemlist[i] = 0;
            }
        }

        _itemstring = string.Empty;
        for (int i = 0; i < _itemlist.Length; i++)
        {
            if (_itemlist[i] != 0)
            { _itemstring += _itemlist[i] + "-"; }
            
        }
        DataIO.AddStr(UserKeys.Inventory, _itemstring);
        DataIO.DataSave();

    }

}
