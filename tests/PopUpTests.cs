/*
 * Exercises the game's pop-ups through their public fields and Unity message calls. Each test
 * builds objects with Make, wires the fields a pop-up reads, triggers ShowPopUp, Start or Update,
 * and checks the resulting text, sprite names and positions. ShowOffer and TimeLeft are shared by
 * both offer tests. ShowOffer resets the server time, the promotion list and the ghost crab price
 * on the shared singletons before every show. The last test pins the time and colour formats that
 * TimeLeft's expected strings rely on.
 */
using System;
using UnityEngine;
using Xunit;

// One class, so that the game's singletons are not shared across threads.
public class PopUpTests
{
    /// <summary>
    /// Each call creates a fresh GameObject, so every component here lives on its own object.
    /// </summary>
    static T Make<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    static HalloweenShellOfferPopUp ShowOffer(params PromotionManager.Promotion[] promotions)
    {
        // Syncing first puts the offer in its synced state; the tests clear IsServerTimeSync
        // afterwards to reach the unsynced cases.
        MonoSingleton<TimeManager>.Instance.SyncServerTime(DateTime.UtcNow);
        MonoSingleton<PromotionManager>.Instance.promotions = promotions;
        InAppStore.localizedPrices["skin_ghost_crab"] = "$1.99";
        var offer = Make<HalloweenShellOfferPopUp>("Offer");
        offer.timeLeftText = Make<tk2dTextMesh>("TimeLeft");
        // Two items in the order of the products array, so index 1 is the ghost crab item that the
        // first test checks.
        offer.skinIAPItems = new SkinIAPItem[2];
        string[] products = { "skin_pumpkin_crab", "skin_ghost_crab" };
        for (int i = 0; i < 2; i++)
        {
            offer.skinIAPItems[i] = Make<SkinIAPItem>(products[i]);
            offer.skinIAPItems[i].productId = products[i];
            offer.skinIAPItems[i].titleText = Make<tk2dTextMesh>("Title");
            offer.skinIAPItems[i].priceText = Make<tk2dTextMesh>("Price");
        }
        offer.ShowPopUp();
        return offer;
    }

    /// <summary>
    /// Expected label: the highlight colour code comes before the time, and ^CFFFFFFFF comes after
    /// it, which the format test shows is white.
    /// </summary>
    static string TimeLeft(string time) => "Time left: " + MonoSingleton<ColorSettingManager>.Instance.uiStatHighlightColor.ToTk2dTextColorCode() + time + "^CFFFFFFFF";

    [Fact]
    public void OfferCountsDownFromItsFirstShow()
    {
        // Set before the show so that the Null assertion below shows that ShowPopUp clears it.
        PlayerSystem.Instance.evmevanCrabOfferDate = DateTime.UtcNow;
        var expired = new PromotionManager.Promotion { id = "old", productIds = new[] { "skin_pumpkin_crab" }, expireDate = DateTime.UtcNow.AddHours(-1) };
        var halloween = new PromotionManager.Promotion { id = PromotionManager.HALLOWEEN_SKIN_OFFER_ID, productIds = new[] { "skin_ghost_crab" }, durationHours = 24 };
        HalloweenShellOfferPopUp offer = ShowOffer(expired, halloween);

        Assert.True(offer.gameObject.activeSelf);
        Assert.Equal("Ghost Crab Skin", offer.skinIAPItems[1].titleText.text);
        Assert.Equal("$1.99", offer.skinIAPItems[1].priceText.text);
        // The 24-hour promotion starts with no expireDate; showing it sets one about 24 hours
        // after now, within a 0.01-hour margin.
        Assert.InRange((halloween.expireDate.Value - DateTime.UtcNow).TotalHours, 23.99, 24);
        Assert.Null(PlayerSystem.Instance.evmevanCrabOfferDate);
        Assert.Equal(TimeLeft("23:59:59"), offer.timeLeftText.text);

        // A whole day per frame: the first Update still shows the starting count, and the second
        // reaches zero.
        Time.deltaTime = 86400f;
        offer.gameObject.SendMessage("Update");
        Assert.Equal(TimeLeft("23:59:59"), offer.timeLeftText.text);
        offer.gameObject.SendMessage("Update");
        Assert.Equal(TimeLeft("0:00:00"), offer.timeLeftText.text);
        // Drawn and stopped: a lost sync is no longer shown.
        MonoSingleton<TimeManager>.Instance.IsServerTimeSync = false;
        offer.gameObject.SendMessage("Update");
        Assert.Equal(TimeLeft("0:00:00"), offer.timeLeftText.text);
    }

    [Fact]
    public void OfferWithoutPromotionOrServerTime()
    {
        // With no promotions at all, the countdown reads zero rather than dashes.
        Assert.Equal(TimeLeft("0:00:00"), ShowOffer().timeLeftText.text);

        HalloweenShellOfferPopUp offer = ShowOffer(new PromotionManager.Promotion { id = PromotionManager.HALLOWEEN_SKIN_OFFER_ID, productIds = new[] { "skin_ghost_crab" }, durationHours = 1 });
        MonoSingleton<TimeManager>.Instance.IsServerTimeSync = false;
        // Showing again after the sync is lost replaces the countdown with dashes.
        offer.ShowPopUp();
        Assert.Equal(TimeLeft("--:--:--"), offer.timeLeftText.text);
    }

    [Fact]
    public void HelpGuideStacksItsSectionsInOrder()
    {
        var help = Make<HelpPopUp>("Help");
        help.autoLayout = Make<AutoVerticalLayout>("Layout");
        help.bannerPrefabPath = "Prefabs/Missing";
        help.helpHeaderTextMeshPrefab = Make<tk2dTextMesh>("Header");
        help.helpBodyTextMeshPrefab = Make<tk2dTextMesh>("Body");
        help.helpSpritePrefab = Make<tk2dSprite>("Sprite");
        help.helpCrabEvolutionDetailsPrefab = new GameObject("Evolution");
        help.helpCrabSpriteList = new[] { new tk2dSpriteData { spriteName = "crab" }, new tk2dSpriteData { spriteName = "king" } };
        help.helpQueenSpriteList = help.helpQueenSkillSpriteList = help.helpAbilitiesSpriteList = help.helpMutationsSpriteList = help.helpShopSpriteList
            = help.helpGemsSpriteList = help.helpTournamentSpriteList = help.helpSkillTreeSpriteList = new[] { new tk2dSpriteData { spriteName = "icon" } };
        help.gameObject.SendMessage("Start");

        Transform layout = help.autoLayout.transform;
        // That is 36 children, so index 35 below is the last one.
        Assert.Equal(25 + 1 + 10, layout.childCount);
        var expected = new (int index, float x, float y, string label)[]
        {
            (0, 0f, -526f, "Grow your colony and rule the beach."),
            (1, 0f, -626f, "Meet the crabs."),
            (3, 23.1f, -819.1f, "crab"),
            (4, 169.3f, -819.1f, "king"),
            (6, 474f, -1097.2f, "Evolution"),
            (11, 1f, -1647.4f, "icon"),
            (26, 0f, -3600.525f, "Join tournaments."),
            (35, 0f, -4606.525f, "Big numbers are shortened with letters."),
        };
        foreach (var (index, x, y, label) in expected)
        {
            GameObject child = layout.GetChild(index).gameObject;
            Assert.Equal(x, child.transform.localPosition.x, 0.01f);
            Assert.Equal(y, child.transform.localPosition.y, 0.01f);
            Assert.Equal(label, child.GetComponent<tk2dTextMesh>()?.text ?? child.GetComponent<tk2dSprite>()?.spriteName ?? child.name);
        }
        // The first crab sprite is drawn at 0.66 scale.
        Assert.Equal(0.66f, layout.GetChild(3).localScale.x);
    }

    [Fact]
    public void TimeAndColourFormats()
    {
        // 100000 s = 27 h (97200 s) + 46 min (2760 s) + 40 s; the hours do not wrap at 24.
        Assert.Equal("27:46:40", DateTimeEx.SecondsToHourMinutesString(100000));
        // Fractions of a second are dropped, not rounded up.
        Assert.Equal("0:00:59", DateTimeEx.SecondsToHourMinutesString(59.9));
        Assert.Equal("^CFFFFFFFF", Color.white.ToTk2dTextColorCode());
        // Channels are in RGBA order: 0.5 × 255 = 127.5 gives 80, and 0.25 × 255 = 63.75 gives 40.
        Assert.Equal("^CFF800040", new Color(1f, 0.5f, 0f, 0.25f).ToTk2dTextColorCode());
    }
}
