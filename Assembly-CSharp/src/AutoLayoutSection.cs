/*
 * Sections that each build their objects under a parent with their top edge at the given y and
 * report the height they use. A caller stacks them by moving the next top down by that height. A
 * space section only reserves height. The prefab section centres one object in a box of width by
 * height, the sprite section lays its sprites out in a row, and the text section reports the
 * height of the text mesh it places.
 */
using UnityEngine;

public abstract class AutoLayoutSection
{
    /// <summary>
    /// Creates the section's objects under parent, starting at top, and gives the height taken.
    /// </summary>
    public abstract float Create(Transform parent, float top);
}

public class SpaceLayoutSection : AutoLayoutSection
{
    public float height;

    public override float Create(Transform parent, float top)
    {
        return height;
    }
}

public class GameObjectLayoutSection : AutoLayoutSection
{
    public GameObject gameObjectPrefab;
    public float height;
    public float width;

    public override float Create(Transform parent, float top)
    {
        if (gameObjectPrefab != null)
        {
            GameObject go = Object.Instantiate(gameObjectPrefab);
            go.transform.parent = parent;
            // The box runs from x 0 to width and from top down to top - height, so top -20 with
            // height 100 puts the centre at y -70. A null prefab still reserves the height.
            go.transform.localPosition = new Vector3(width / 2f, top - height / 2f, 0f);
        }
        return height;
    }
}

public class tk2dSpriteHorizontalListLayoutSection : AutoLayoutSection
{
    public tk2dSprite spritePrefab;
    public tk2dSpriteData[] spriteDataList;
    public float spriteWidth;
    public float spriteHeight;
    public float spacing;
    public float scale = 1f;
    public float marginTop;
    public float marginBottom;
    public float offsetX;
    public float offsetY;

    public override float Create(Transform parent, float top)
    {
        // spriteDataList must be set. An empty array places nothing but still reports the margins
        // plus one sprite height.
        for (int i = 0; i < spriteDataList.Length; i++)
        {
            tk2dSprite sprite = Object.Instantiate(spritePrefab);
            sprite.transform.parent = parent;
            // Each cell is the scaled width plus spacing. With width 50, scale 2 and spacing 10,
            // the centres fall at x 50, 160 and 270. offsetY moves the sprites but is not part of
            // the reported height.
            sprite.transform.localPosition = new Vector3(offsetX + i * (spriteWidth * scale + spacing) + spriteWidth * scale / 2f, top - marginTop - spriteHeight * scale / 2f + offsetY, 0f);
            sprite.transform.localScale = new Vector3(scale, scale, 1f);
            sprite.SetSprite(spriteDataList[i].spriteName);
        }
        return marginTop + spriteHeight * scale + marginBottom;
    }
}

public class tk2dTextMeshLayoutSection : AutoLayoutSection
{
    public tk2dTextMesh textMeshPrefab;
    public TextAnchor textAnchor;
    public bool isLocalizedText;
    public string localizationId;
    public string localizationSheetName;

    public override float Create(Transform parent, float top)
    {
        tk2dTextMesh textMesh = Object.Instantiate(textMeshPrefab);
        textMesh.transform.parent = parent;
        textMesh.transform.localPosition = new Vector3(0f, top, 0f);
        textMesh.anchor = textAnchor;
        // When the text is not localized, localizationId is shown as literal text.
        textMesh.SetText(isLocalizedText ? Language.Get(localizationId, localizationSheetName) : localizationId, true);
        return textMesh.GetMeshDimensionsForString(textMesh.text).y;
    }
}
