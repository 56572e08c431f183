/*
 * Plain holder for four preference flags; UICheck fills it and shares one instance.
 */
using UnityEngine;

public class Settings
{
    public Settings()
    {

    }

    public bool first { get; set; }

    public bool Music { get; set; }

    public bool SFX { get; set; }

    public bool TwoButton { get; set; }
}
