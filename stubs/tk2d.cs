// Stand-in for 2D Toolkit (tk2d), an asset-store package that no registry serves; nothing renders here, so
// the text mesh measures a string with plain character and line sizes and the sprite keeps its name.
using System.Linq;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
    public TextAnchor anchor;
    public float characterWidth = 20f;
    public float lineHeight = 40f;

    public void SetText(string text, bool commit) => this.text = text;

    public Vector2 GetMeshDimensionsForString(string str)
    {
        string[] lines = str.Split('\n');
        return new Vector2(lines.Max(line => line.Length) * characterWidth, lines.Length * lineHeight);
    }
}

public class tk2dSprite : MonoBehaviour
{
    public string spriteName;

    public void SetSprite(string spriteName) => this.spriteName = spriteName;
}
