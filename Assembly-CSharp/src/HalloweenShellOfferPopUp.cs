/*
 * Shows a Halloween skin offer made of several purchase items with a countdown for the promotion
 * tied to them. Init prepares each item. PrepareBeforeShowPopUp refreshes the items, picks the
 * first active promotion matching any item's product id, and seeds the remaining seconds. Update
 * then redraws the label each frame and subtracts frame time until server time is unsynced or the
 * count reaches zero.
 */
using UnityEngine;

public class HalloweenShellOfferPopUp : PopUp
{
    public SkinIAPItem[] skinIAPItems;
    public tk2dTextMesh timeLeftText;

    /// <summary>
    /// Seconds left on the promotion. It is set on each show, decreased by Update, and zero when no
    /// active promotion was found.
    /// </summary>
    private double timeRemaining;

    private bool isUpdating = true;

    public override bool Init()
    {
        if (base.Init())
        {
            // The items are initialized only when base Init succeeds; otherwise they are left
            // untouched and false is returned.
            for (int i = 0; i < skinIAPItems.Length; i++)
            {
                skinIAPItems[i].Init();
            }
            return true;
        }
        return false;
    }

    protected override void PrepareBeforeShowPopUp()
    {
        base.PrepareBeforeShowPopUp();
        // rebuilding each time coz the skinBundle products might changed

        PromotionManager.Promotion p = null;
        for (int i = 0; i < skinIAPItems.Length; i++)
        {
            skinIAPItems[i].UpdateDisplayInfo();

            // Only the first item whose product has an active promotion sets p. With items A (no
            // promotion), B (inactive) and C (active), p comes from C, yet every item is still
            // refreshed.
            if (p == null)
            {
                p = MonoSingleton<PromotionManager>.Instance.GetPromotionByProductId(skinIAPItems[i].productId);
                if (p != null && !MonoSingleton<PromotionManager>.Instance.IsPromotionActive(p.id))
                {
                    p = null;
                }
            }
        }

        if (p == null)
        {
            DebugEx.EditorLogWarning("Promotion is null");
            timeRemaining = 0;
        }
        else
        {
            if (p.expireDate == null)
            {
                MonoSingleton<PromotionManager>.Instance.SetHalloweenSkinOfferPromotionExpireDate();
                // make evmevan be due to set its date again
                PlayerSystem.Instance.ResetEvmevanCrabOfferDate();
            }

            timeRemaining = MonoSingleton<PromotionManager>.Instance.GetPromotionRemainingTime(p.id);
        }

        UpdateTimeLeft();

        isUpdating = true;
    }

    void UpdateTimeLeft()
    {
        string timeLeft = string.Empty;

        if (!MonoSingleton<TimeManager>.Instance.IsServerTimeSync)
        {
            timeLeft = "--:--:--";
        }
        else if (timeRemaining > 0)
        {
            timeLeft = DateTimeEx.SecondsToHourMinutesString(timeRemaining);
        }
        else
        {
            timeLeft = "0:00:00";
        }

        timeLeftText.SetText(string.Format("{0} {2}{1}{3}", Language.Get("ui_text_timeleft", "Game"), timeLeft, MonoSingleton<ColorSettingManager>.Instance.uiStatHighlightColor.ToTk2dTextColorCode(), Color.white.ToTk2dTextColorCode()), true);
    }

    void Update()
    {
        if (isUpdating)
        {
            UpdateTimeLeft();

            // Drawing happens before this check, so the last frame still shows 0:00:00 or the
            // dashes. With 0.01 s left, this frame draws and then drops below zero; the next frame
            // draws 0:00:00 and stops.
            if (!MonoSingleton<TimeManager>.Instance.IsServerTimeSync || timeRemaining <= 0)
                isUpdating = false;

            timeRemaining -= Time.deltaTime;
        }
    }
}
