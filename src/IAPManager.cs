using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System;

/// <summary>
/// Purchase handler that persists across scenes. Unity IAP calls back into it through
/// IStoreListener.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener {
	public static IAPManager Instance { set; get; }
	/// <summary>
	/// Static, so the store references outlive any duplicate instance. They are set only in
	/// OnInitialized.
	/// </summary>
	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
	public string purchasedItem = string.Empty;
	public bool itemPurchased = false;
	public bool itemFailed = false;
	public static string coin_50 = "coin_50";
	public static string coin_100 = "coin_100";
	public static string no_ads = "no_ads";
	private static Action<bool> dl;
	void Awake()
	{
		// The first instance survives scene loads. Any later copy is destroyed immediately, so
		// only one listener exists.
		if (Instance)
			DestroyImmediate(gameObject);
		else
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
		}
	}
	// Use this for initialization
	void Start () {
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}
	
	public void InitializePurchasing()
	{
		// Both references must be set. This stops a second UnityPurchasing.Initialize call after
		// success.
		if (IsInitialized())
		{ 
			return;
		}
		
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(coin_50, ProductType.Consumable);
		builder.AddProduct(coin_100, ProductType.Consumable);
		builder.AddProduct(no_ads, ProductType.Consumable);
		// Initialization is asynchronous. The outcome arrives in OnInitialized or
		// OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}
	
	
	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}
	
	
	public void Buy50Coin()
	{
		// The item id is recorded before the request, whether or not the purchase actually starts.
		purchasedItem = coin_50;
		BuyProductID(coin_50);
	}
	
	public void Buy100Coin()
	{
		purchasedItem = coin_100;
		BuyProductID(coin_100);
	}
	public void BuyNoAds()
	{
		purchasedItem = no_ads;
		BuyProductID(no_ads);
	}

	void BuyProductID(string productId)
	{
		// If Purchasing has been initialized ...
		if (IsInitialized())
		{
			// WithID returns null for an id that is not in the configured catalog, hence the null
			// test below.
			Product product = m_StoreController.products.WithID(productId);
			
			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			}
			// Otherwise ...
			else
			{
				itemFailed = false;
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else
		{
			itemFailed = false;
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	public void RestorePurchases()
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized())
		{
			itemFailed = false;
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}
		
		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer || 
		    Application.platform == RuntimePlatform.OSXPlayer)
		{
			Debug.Log("RestorePurchases started ...");
			
			// Fetch the Apple store-specific subsystem.
			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			
			// Begin the asynchronous process of restoring purchases.
			apple.RestoreTransactions((result) => 
			                          {
				// The result here = successful or not.
				// If result is false, or no further messages appear after this, then no purchases available to be restored. 
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		}
		// Otherwise ...
		else
		{
			itemFailed = false;
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}
	
	
	//  
	// --- IStoreListener
	//
	
	
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Purchasing has succeeded initializing. Collect our Purchasing references.
		Debug.Log("OnInitialized: PASS");
		
		// Overall Purchasing system, configured with products for this application.
		m_StoreController = controller;
		// Store specific subsystem, for accessing device-specific store features.
		m_StoreExtensionProvider = extensions;
	}
	
	
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		itemFailed = false;
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	
	}
	
	
	/// <summary>
	/// Ids are compared ordinally against the three registered product ids. Each match goes through
	/// cloudSave, which updates local state before Complete is returned.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		// A consumable product has been purchased by this user.
		if (String.Equals(args.purchasedProduct.definition.id, coin_50, StringComparison.Ordinal))
		{
			cloudSave (IAPManager.coin_50);
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		}
		else if (String.Equals(args.purchasedProduct.definition.id, coin_100, StringComparison.Ordinal))
		{
			cloudSave (IAPManager.coin_100);
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		}
		else if (String.Equals(args.purchasedProduct.definition.id, no_ads, StringComparison.Ordinal))
		{
			cloudSave (IAPManager.no_ads);
			Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
		}
		// Or ... an unknown product has been purchased by this user.
		else
		{
			itemFailed = true;
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}
		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}
	/// <summary>
	/// The parameter hides the field of the same name, so only the argument decides what is
	/// granted.
	/// </summary>
	private void cloudSave(string purchasedItem)
	{
		if (purchasedItem.Equals(no_ads))
		{
			// Each grant writes to PlayerPrefs, sets the matching SavedToCloud flag to "false" for
			// a later sync, and then notifies DataGetter.
			PlayerPrefs.SetString("no_ads","yes");
			PlayerPrefs.SetString("adsSavedToCloud","false");
			DataGetter.Instance.changeAds();
		}
		else if (purchasedItem.Equals(coin_50))
		{
			// The coin balance is stored as a string. For example, "120" becomes "170". A
			// non-numeric DataGetter.coin makes int.Parse throw, and nothing is written.
			PlayerPrefs.SetString("coin",""+(int.Parse(DataGetter.Instance.coin) + 50));
			PlayerPrefs.SetString("coinSavedToCloud","false");
			DataGetter.Instance.changeCoin();
		}
		else if (purchasedItem.Equals(coin_100))
		{
			PlayerPrefs.SetString("coin",""+(int.Parse(DataGetter.Instance.coin) + 100));
			PlayerPrefs.SetString("coinSavedToCloud","false");
			DataGetter.Instance.changeCoin();
		}
	}
	
	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		itemFailed = false;
		// This logs the store-specific id, not definition.id, so the text can differ from the ids
		// above.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}
}
