// Stand-in for the app store's billing service: it sells nothing, and only gives the localized prices that
// the host fills in.
using System.Collections.Generic;

public static class InAppStore
{
    public static readonly Dictionary<string, string> localizedPrices = new Dictionary<string, string>();

    public static string GetLocalizedPrice(string productId) => localizedPrices.TryGetValue(productId, out string price) ? price : string.Empty;
}
