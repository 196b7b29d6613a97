/*
 * Finds promotions by id or by product and judges them against TimeManager's server time. A
 * promotion with no expire date counts as active and reports 0 seconds left.
 * SetHalloweenSkinOfferPromotionExpireDate starts that promotion's clock at server time plus
 * durationHours.
 */
using System;

public class PromotionManager : MonoSingleton<PromotionManager>
{
    [Serializable]
    public class Promotion
    {
        public string id;
        public string[] productIds;
        // How long the offer runs from its first show.
        public double durationHours;
        public DateTime? expireDate;
    }

    public const string HALLOWEEN_SKIN_OFFER_ID = "halloween_skin_offer";

    public Promotion[] promotions = new Promotion[0];

    Promotion GetPromotion(string id)
    {
        // When ids repeat, the first match wins; an unknown id gives null.
        return Array.Find(promotions, p => p.id == id);
    }

    public Promotion GetPromotionByProductId(string productId)
    {
        return Array.Find(promotions, p => Array.IndexOf(p.productIds, productId) >= 0);
    }

    public bool IsPromotionActive(string id)
    {
        Promotion p = GetPromotion(id);
        return p != null && (p.expireDate == null || p.expireDate > MonoSingleton<TimeManager>.Instance.ServerTime);
    }

    public void SetHalloweenSkinOfferPromotionExpireDate()
    {
        Promotion p = GetPromotion(HALLOWEEN_SKIN_OFFER_ID);
        // The halloween promotion must be configured, and calling this again restarts the full
        // duration.
        p.expireDate = MonoSingleton<TimeManager>.Instance.ServerTime.AddHours(p.durationHours);
    }

    /// <summary>
    /// Seconds left, negative once the promotion has expired, 0 while it has no expire date.
    /// </summary>
    public double GetPromotionRemainingTime(string id)
    {
        Promotion p = GetPromotion(id);
        // For example, with 24 hours set and a read one hour later, this gives 82800 seconds.
        return p.expireDate == null ? 0 : (p.expireDate.Value - MonoSingleton<TimeManager>.Instance.ServerTime).TotalSeconds;
    }
}
