/*
 * A serializable sprite-name entry, as listed by the layout's sprite sections.
 */
using System;

[Serializable]
public class tk2dSpriteData
{
    public string spriteName;
}
