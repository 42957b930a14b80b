using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests
{
    readonly PurchaseManager manager;
    readonly PurshaseClick click;

    public PurchaseTests()
    {
        GameObject shop = new GameObject("Shop");
        manager = shop.AddComponent<PurchaseManager>();
        click = shop.AddComponent<PurshaseClick>();
        // SendMessage reaches Start on both components. The store answers OnInitialized
        // synchronously, so purchases work right after.
        shop.SendMessage("Start");
    }

    [Fact]
    public void ApprovedPurchasesSetTheFlagsAndTheNonConsumableKeepsItsReceipt()
    {
        // ApprovePurchases is static and is reset in finally, so other tests keep seeing declined
        // payments.
        UnityPurchasing.ApprovePurchases = true;
        try
        {
            manager.BuyProductID("diamond_medium");
            Assert.True(click.great && click.bolTrue);
            Assert.False(PurchaseManager.CheckBuyState("diamond_medium"));

            // Flags are cleared so the second purchase must set them again itself.
            click.great = click.bolTrue = false;
            manager.BuyProductID("diamond_bur");
            // bolBur and bolFalse are checked only after a LateUpdate has run.
            click.gameObject.SendMessage("LateUpdate");
            Assert.True(click.great && click.bolTrue && click.bolBur);
            Assert.False(click.bolFalse);
        }
        finally
        {
            UnityPurchasing.ApprovePurchases = false;
        }
    }

    [Fact]
    public void TheStoreDeclinesPaymentsAndAnUnknownIdIsUnavailable()
    {
        List<PurchaseFailureReason> reasons = new List<PurchaseFailureReason>();
        System.Action<Product, PurchaseFailureReason> record = (product, reason) => reasons.Add(reason);
        // PurchaseFailed is a static event, and the recorder is removed in finally so it does not
        // outlive the test.
        PurchaseManager.PurchaseFailed += record;
        try
        {
            manager.BuyProductID("diamond_small");
            click.gameObject.SendMessage("LateUpdate");
            Assert.True(click.great && click.bolFalse);
            Assert.False(click.bolTrue || click.bolBur);

            // diamond_small was declined because approval is off. diamond_huge is not a configured
            // product, so it is unavailable.
            manager.BuyProductID("diamond_huge");
            Assert.Equal(new[] { PurchaseFailureReason.PaymentDeclined, PurchaseFailureReason.ProductUnavailable }, reasons);
        }
        finally
        {
            PurchaseManager.PurchaseFailed -= record;
        }
    }
}
