using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Starts the store when the engine wakes it and passes purchase outcomes on through static
/// events. A purchase button's click calls BuyProductID with the product's id.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{
    public string[] consumableProducts = { "diamond_small", "diamond_medium", "diamond_more" };
    public string[] nonConsumableProducts = { "diamond_bur" };

    public static event System.Action<PurchaseEventArgs> OnPurchaseConsumable;
    public static event System.Action<PurchaseEventArgs> OnPurchaseNonConsumable;
    public static event System.Action<Product, PurchaseFailureReason> PurchaseFailed;

    /// <summary>
    /// Static, so CheckBuyState and every instance see the controller once a store has initialised;
    /// it stays null until OnInitialized.
    /// </summary>
    static IStoreController storeController;

    void Awake()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string id in consumableProducts)
            builder.AddProduct(id, ProductType.Consumable);
        foreach (string id in nonConsumableProducts)
            builder.AddProduct(id, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyProductID(string productId)
    {
        // Before OnInitialized a buy request is only logged and dropped; it is not queued for
        // later.
        if (storeController == null)
        {
            Debug.Log("The store is not ready; " + productId + " was not bought.");
            return;
        }
        storeController.InitiatePurchase(productId);
    }

    /// <summary>True when the store holds a receipt for the product; false before the store is ready.</summary>
    public static bool CheckBuyState(string id)
    {
        Product product = storeController == null ? null : storeController.products.WithID(id);
        return product != null && product.hasReceipt;
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("The store failed to initialise: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Every type that is not Consumable, including Subscription, goes to
        // OnPurchaseNonConsumable.
        if (args.purchasedProduct.definition.type == ProductType.Consumable)
            OnPurchaseConsumable?.Invoke(args);
        else
            OnPurchaseNonConsumable?.Invoke(args);
        // Complete confirms the purchase to the store at once, after the handlers have run;
        // Pending would leave it unconfirmed.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        PurchaseFailed?.Invoke(product, failureReason);
    }
}
