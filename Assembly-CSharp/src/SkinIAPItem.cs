/*
 * Fills a skin item's title from the Game sheet by product id and its price from the store, in two
 * separate calls.
 */
using UnityEngine;

public class SkinIAPItem : MonoBehaviour
{
    public string productId;
    public tk2dTextMesh titleText;
    public tk2dTextMesh priceText;

    public void Init()
    {
        titleText.SetText(Language.Get(productId, "Game"), true);
    }

    public void UpdateDisplayInfo()
    {
        priceText.SetText(InAppStore.GetLocalizedPrice(productId), true);
    }
}
