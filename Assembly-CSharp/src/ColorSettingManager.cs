/*
 * A lazily created singleton that holds the UI stat highlight colour.
 */
using UnityEngine;

public class ColorSettingManager : MonoSingleton<ColorSettingManager>
{
    public Color uiStatHighlightColor = new Color(1f, 0.8f, 0f, 1f);
}
