// Stand-ins for outside services: the Facebook JSON namespace (nothing in it is called), the VK
// sign-in (VKAndroid), the store (Unibiller, which sells nothing) and the analytics service.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.MiniJSON
{
}

public class VKAndroid
{
    public static readonly VKAndroid Instance = new VKAndroid();

    /// <summary>The signed-in user, set by whoever signs in.</summary>
    public VKUser Me { get; set; }
}

public class VKUser
{
    public string Id { get; set; }
}

public class PurchasableItem
{
    public string localizedPriceString { get; set; }
}

public static class Unibiller
{
    /// <summary>The store's catalog by item id, filled by the store's side.</summary>
    public static readonly Dictionary<string, PurchasableItem> Catalog = new Dictionary<string, PurchasableItem>();

    public static PurchasableItem GetPurchasableItemById(string id)
    {
        PurchasableItem item;
        return Catalog.TryGetValue(id, out item) ? item : null;
    }
}

public static class AnalyticsService
{
    public static void LogEvent(string category, string action, string label, long value)
    {
        Debug.Log(string.Format("Analytics event: {0} / {1} / {2} / {3}", category, action, label, value));
    }
}
