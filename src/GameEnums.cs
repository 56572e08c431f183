/*
 * Declares an account status enum and two enums of appearance parts.
 */
using UnityEngine;

internal enum status
{
    reged,
    anonim,
    first
}

internal enum typePlayer
{
    Hair,
    Eye,
    Skin,
    TShirt,
    Short,
    Boot
}

/// <summary>
/// Same members in the same order as typePlayer, so their integer values match.
/// </summary>
internal enum typeBot
{
    Hair,
    Eye,
    Skin,
    TShirt,
    Short,
    Boot
}
