// Stand-in for the billing plug-in's example manager: there is no store here, so every purchase
// ends unpaid and nothing is granted.
using UnityEngine;

public static class GameBillingManagerExample
{
    public static void init()
    {
        Debug.Log("Billing: store connection requested (no store here)");
    }

    public static void purchase(string SKU)
    {
        Debug.Log("Billing: purchase of " + SKU + " not completed: unpaid, nothing granted");
    }
}
