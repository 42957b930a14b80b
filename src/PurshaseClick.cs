/*
 * Mirrors PurchaseManager events into public flags: great on any purchase outcome, bolTrue on
 * success, bolFalse on failure, and bolBur from the stored buy state of diamond_bur.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class PurshaseClick : MonoBehaviour 
{
    public bool great;
    public bool bolFalse;
    public bool bolTrue;
    public bool bolBur;

    void Start()
    {
        PurchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNonConsumable;
        PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;

        PurchaseManager.PurchaseFailed += PurchaseManager_PurchaseFailed;
    }
	
	void LateUpdate () 
	{
	    // This is re-read every LateUpdate, so bolBur follows the current state rather than only
	    // purchase events.
	    if (PurchaseManager.CheckBuyState("diamond_bur"))
        {
            bolBur = true;
        }
        else
        {
            bolBur = false;
        }
	
	}



    void PurchaseManager_PurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Flags are set but never cleared here, so they stay true until other code resets them.
        great = true;
        bolFalse = true;

    }

    private void PurchaseManager_OnPurchaseConsumable(PurchaseEventArgs args)
    {
        // The id checks only choose a log message; great and bolTrue are set for every consumable,
        // whatever its id.
        if (args.purchasedProduct.definition.id == "diamond_small")
        {
            Debug.Log("you buy small");
        }
        great = true;
        bolTrue = true;

        if (args.purchasedProduct.definition.id == "diamond_medium")
        {
            Debug.Log("you buy diamond_medium");
        }
        great = true;
        bolTrue = true;

        if (args.purchasedProduct.definition.id == "diamond_more")
        {
            Debug.Log("you buy diamond_more");
        }
        great = true;
        bolTrue = true;
    }

    private void PurchaseManager_OnPurchaseNonConsumable(PurchaseEventArgs args)
    {
        Debug.Log("you buy BUR");
        great = true;
        bolTrue = true;
    }
}
