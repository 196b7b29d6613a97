using System;
using UnityEngine;

public static class ColorEx
{
    /// <summary>
    /// tk2d's inline colour code: ^C and RRGGBBAA in upper-case hex.
    /// </summary>
    public static string ToTk2dTextColorCode(this Color color)
    {
        return string.Format("^C{0:X2}{1:X2}{2:X2}{3:X2}", ToByte(color.r), ToByte(color.g), ToByte(color.b), ToByte(color.a));
    }

    static int ToByte(float value)
    {
        return (int)Math.Round(Math.Clamp(value, 0f, 1f) * 255f);
    }
}
