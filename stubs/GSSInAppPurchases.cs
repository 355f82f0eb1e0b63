// Stand-in for the GSS in-app billing plug-in: no store is reached and nothing is ever paid for.
// Every purchase is answered unpaid through the caller's PurchaseCanceled.
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseCanceled(string sku);
}

public static class GSSInAppPurchases
{
    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        Engine.Log("[billing] " + sku + ": not paid");
        listener.PurchaseCanceled(sku);
    }
}
