/*
 * Registers in-app products with Unity Purchasing and applies their rewards to the shop and truck
 * inventory. Start initializes purchasing through static controller fields that every instance
 * shares. The builder registers six fixed consumables, one fixed non-consumable, per-item nitrous
 * and tire IDs read from ShopInventory, and a subscription with separate App Store and Google Play
 * IDs. Each Buy method stores the current product ID, and for non-consumables the reward kind, in
 * fields that ProcessPurchase later compares against. Each Buy call overwrites those fields, so a
 * purchase is credited according to whatever the most recent Buy call set.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
public class IAPManager : MonoBehaviour, IStoreListener
{
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    /// <summary>
    /// Static, and reassigned by BuyConsumable, so it holds the product ID of the last point
    /// purchase started rather than a constant.
    /// </summary>
    public static string kProductIDConsumable = "points6800tcp";
    /// <summary>
    /// Overwritten in the same way by each non-consumable Buy method.
    /// </summary>
    public static string kProductIDNonConsumable = "nonconsumable";
    public static string kProductIDSubscription = "subscription";

    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";   

    private static string kProductNameGooglePlaySubscription = "com.telnotra.dieselchallengepro";

    private NonConsumeId _ID_NC;
    private int amountToAdd;
    private GameData Truck_data;
    /// <summary>
    /// Skips setup when the static controller is already set by an earlier initialization, since
    /// that field outlives this component.
    /// </summary>
    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

       
        // StandardPurchasingModule supplies the store implementation for the running platform.
        // Each product below is registered under its Google Play ID.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct("com.telnotra.streettuner.250points", ProductType.Consumable, new IDs()
        { { "com.telnotra.streettuner.250points", GooglePlay.Name }, }
        );
        builder.AddProduct("com.telnotra.streettuner.520points", ProductType.Consumable, new IDs()
        { { "com.telnotra.streettuner.520points", GooglePlay.Name }, }
        );
        builder.AddProduct("com.telnotra.streettuner.775points", ProductType.Consumable, new IDs()
        { { "com.telnotra.streettuner.775points", GooglePlay.Name }, }
        );
        builder.AddProduct("com.telnotra.streettuner.1400points", ProductType.Consumable, new IDs()
        { { "com.telnotra.streettuner.1400points", GooglePlay.Name }, }
        );
        builder.AddProduct("com.telnotra.streettuner.3000points", ProductType.Consumable, new IDs()
        { { "com.telnotra.streettuner.3000points", GooglePlay.Name }, }
        );
        builder.AddProduct("com.telnotra.streettuner.6500points", ProductType.Consumable, new IDs()
        { { "com.telnotra.streettuner.6500points", GooglePlay.Name }, }
        );

        builder.AddProduct("com.telnotra.streettuner.ylsport", ProductType.NonConsumable, new IDs()
        { { "com.telnotra.streettuner.ylsport", GooglePlay.Name }, }
        );

        // Reads ShopInventory.Instance here, so that singleton and its ID arrays must be ready
        // when Start runs. Each entry becomes a non-consumable product.
        foreach (string _truck in ShopInventory.Instance.NitrousIAP)
        {
            builder.AddProduct(_truck, ProductType.NonConsumable, new IDs
               {
                    {_truck , GooglePlay.Name },
               });
        }

        foreach (string _truck in ShopInventory.Instance.TiresIAP)
        {
            builder.AddProduct(_truck, ProductType.NonConsumable, new IDs
               {
                    {_truck , GooglePlay.Name },
               });
        }

        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs
        {
            {kProductNameAppleSubscription, AppleAppStore.Name },
            {kProductNameGooglePlaySubscription, GooglePlay.Name },
        });


        // Initialization is asynchronous, and its result arrives through OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }
    private bool IsInitialized()
    {
        return false;
    }

    /// <summary>
    /// Copies the product ID and point amount from the message panel, so the panel must be set up
    /// before this call. amountToAdd is the amount ProcessPurchase later credits.
    /// </summary>
    public void BuyConsumable()
    {
        kProductIDConsumable = Message.instance.PointsId;
        amountToAdd = Message.instance.amount;

        Debug.Log("Product id of " + kProductIDConsumable + " is initialized to get" + amountToAdd + " Amount");
        BuyProductID(kProductIDConsumable);
    }

    public void BuyNonConsumable()
    {
        kProductIDNonConsumable = ShopInventory.Instance.WaterIAp;
        // Records the reward kind, so the switch in BuyProductID and ProcessPurchase upgrades the
        // water level rather than tires or a truck.
        _ID_NC = NonConsumeId.nitrous;
        Debug.Log(kProductIDNonConsumable + " Buyingthis");
        // Buy the non-consumable product using its general identifier. 
        BuyProductID(kProductIDNonConsumable);
    }
    public void BuyNonConsumableTires()
    {
        kProductIDNonConsumable = ShopInventory.Instance.Tire_IAp;
        _ID_NC = NonConsumeId.tires;
        BuyProductID(kProductIDNonConsumable);
    }
    public void BuyNonConsumableTruck()
    {
        // Uses the same non-consumable ID registered in InitializePurchasing. Its reward passes 10
        // to BuyIAPTruck.
        kProductIDNonConsumable = "com.telnotra.streettuner.ylsport";
        _ID_NC = NonConsumeId.truck;
        BuyProductID(kProductIDNonConsumable);
    }

    public void BuySubscription()
    {
        BuyProductID(kProductIDSubscription);
    }

    /// <summary>
    /// Checks the ID against the consumable, non-consumable and subscription fields, in that order,
    /// with an ordinal case-sensitive comparison. A match applies the same rewards as
    /// ProcessPurchase.
    /// </summary>
    void BuyProductID(string productId)
    {
        if (string.Equals(productId, kProductIDConsumable, StringComparison.Ordinal))
        {

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", productId));
            ShopInventory.Instance.AddAmount(amountToAdd);
        }

        else if (string.Equals(productId, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            switch (_ID_NC)
            {
                case NonConsumeId.nitrous:
                    ShopInventory.Instance.UpgradeWaterLevel();
                    break;

                case NonConsumeId.tires:
                    ShopInventory.Instance.TireLevelUpgrade();
                    break;

                case NonConsumeId.truck:
                    TruckShop.Instance.BuyIAPTruck(10);
                    break;
            }

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", productId));
        }

        else if (string.Equals(productId, kProductIDSubscription, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", productId));
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", productId));
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // The callback reports only whether the restore request succeeded. Any restored items
            // arrive through ProcessPurchase.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    /// <summary>
    /// Called by Unity Purchasing on success. Storing these values makes the check in Start skip
    /// initialization on later loads.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Identifies the product by its definition ID, using the same ordered checks as BuyProductID,
    /// so a non-consumable reward depends on the _ID_NC set by the last Buy call. Every path,
    /// including unrecognized IDs, returns Complete, which tells the store the transaction is
    /// finished and need not be delivered again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            ShopInventory.Instance.AddAmount(amountToAdd);

        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            switch (_ID_NC)
            {
                case NonConsumeId.nitrous:
                    ShopInventory.Instance.UpgradeWaterLevel();
                    break;

                case NonConsumeId.tires:
                    ShopInventory.Instance.TireLevelUpgrade();
                    break;

                case NonConsumeId.truck:
                    TruckShop.Instance.BuyIAPTruck(10);
                    break;
            }
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    /// <summary>
    /// Selects which reward a matched non-consumable purchase grants.
    /// </summary>
    public enum NonConsumeId
    {
        nitrous, tires, truck
    }
}
