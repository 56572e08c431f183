// Stand-in for the NGUI widget kit: the widgets and members the game's scripts use. Nothing is
// drawn; the host prints what they hold.
using System.Linq;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1;
}

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
    public int fontSize;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIInput : MonoBehaviour
{
    public string value = "";
    public bool isSelected;
    public Color activeTextColor = Color.white;
}

/// <summary>Toggles that share a group other than 0 act as radio buttons.</summary>
public class UIToggle : MonoBehaviour
{
    public int group;
    bool on;

    public bool value
    {
        get { return on; }
        set
        {
            if (value && group != 0)
                foreach (UIToggle other in Scene.All<UIToggle>().Where(t => t.group == group)) other.on = false;
            on = value;
        }
    }
}

public class UIColorPicker : MonoBehaviour
{
    public Color value = Color.white;
}
