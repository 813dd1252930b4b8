// Stand-in for Unity IAP and the app stores behind it, a billing service that can't be reached here.
// It answers unpaid: a purchase fails with PaymentDeclined, unless a test's own call sets takesPayment.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum InitializationFailureReason
	{
	}

	/// <summary>
	/// Only Complete is defined here; Unity IAP also has Pending.
	/// </summary>
	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension
	{
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public class AppleAppStore
	{
		public const string Name = "AppleAppStore";
	}

	public class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	// Store-specific product identifiers, by store name.
	public class IDs : IEnumerable
	{
		internal Dictionary<string, string> byStore = new Dictionary<string, string>();

		public void Add(string id, string store)
		{
			byStore[store] = id;
		}

		public IEnumerator GetEnumerator()
		{
			return byStore.GetEnumerator();
		}
	}

	public class ProductDefinition
	{
		public string id;
		public string storeSpecificId;
	}

	public class Product
	{
		public ProductDefinition definition = new ProductDefinition();
		/// <summary>
		/// Every product is available to purchase here, while Unity IAP sets this from what the
		/// store reports.
		/// </summary>
		public bool availableToPurchase = true;

		internal Product(string id, string storeSpecificId)
		{
			definition.id = id;
			definition.storeSpecificId = storeSpecificId;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;

		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public class ProductCollection
	{
		internal List<Product> all = new List<Product>();

		public Product WithID(string id)
		{
			foreach (Product product in all)
			{
				if (product.definition.id == id)
				{
					return product;
				}
			}
			return null;
		}
	}

	public class ConfigurationBuilder
	{
		internal ProductCollection products = new ProductCollection();

		/// <summary>
		/// The module is ignored here.
		/// </summary>
		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			return AddProduct(id, type, new IDs());
		}

		// The store of this platform sells the product under its store-specific identifier, if it has one.
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			string store = string.Empty;
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
			{
				store = AppleAppStore.Name;
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				store = GooglePlay.Name;
			}
			string storeSpecificId;
			products.all.Add(new Product(id, storeIDs.byStore.TryGetValue(store, out storeSpecificId) ? storeSpecificId : id));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// Set only by a test's own call: the store then takes payment.
		internal static bool takesPayment;

		/// <summary>
		/// OnInitialized is called at once, before Initialize returns, whereas Unity IAP answers
		/// later, after the store replies; initialization never fails here.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store();
			store.listener = listener;
			store.catalog = builder.products;
			listener.OnInitialized(store, store);
		}

		private class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			public IStoreListener listener;
			public ProductCollection catalog;

			public ProductCollection products
			{
				get { return catalog; }
			}

			public void InitiatePurchase(Product product)
			{
				if (takesPayment)
				{
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
				else
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}

			public T GetExtension<T>() where T : IStoreExtension
			{
				return (T)(object)this;
			}

			// Nothing was bought before, so nothing is restored.
			public void RestoreTransactions(Action<bool> callback)
			{
				callback(true);
			}
		}
	}
}
