/*
 * Shows a purchase button while something is inside this object's trigger and the in-app product
 * is not yet owned. It hides the button on exit, or once a purchase event finds the product owned;
 * BuyA380 starts the store purchase.
 */
using UnityEngine;

public class MenuBuyA380 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        buyA380Button.SetActive(false);

        TGTools.Billing.onPurchasedInApp += onPurchasedInApp;

    }

    public void OnDestroy()
    {

        // Unsubscribes only when Billing still exists.
        if (TGTools.Billing != null)
        {
            TGTools.Billing.onPurchasedInApp -= onPurchasedInApp;
        }
    }

    private void onPurchasedInApp(string bundle)
    {
        if (TGTools.Billing.IsPurchased("a380_700"))
        {
            buyA380Button.SetActive(false);
        }
    }

    void OnTriggerEnter()
    {
        if (TGTools.Billing.IsPurchased("a380_700"))
        {
            buyA380Button.SetActive(false);
        }
        else
        {
            buyA380Button.SetActive(true);
        }
    }

    void OnTriggerExit()
    {
        buyA380Button.SetActive(false);
    }

    public void BuyA380()
    {
        TGTools.Billing.StartItemPurchase("a380_700");
    }

    public GameObject buyA380Button;
}
