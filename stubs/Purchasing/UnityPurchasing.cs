// Stand-in for Unity IAP (UnityEngine.Purchasing): the store answers at once and holds no purchases.
// A purchase is refused (unpaid) unless a test's own code sets StoreStandIn.PayForTests.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	// Stand-in switch: only a test sets it; the store then pays every purchase.
	public static partial class StoreStandIn
	{
		public static bool PayForTests = false;

		// A new start of the app (EngineHost.Reset) finds the store unpaid again.
		static StoreStandIn()
		{
			EngineHost.AfterReset += () => PayForTests = false;
		}

		// Every product shows this price.
		public const string Price = "1.00 €";
	}

	public enum ProductType { Consumable, NonConsumable }

	public enum PurchaseProcessingResult { Complete, Pending }

	// The only refusal the stand-in store gives.
	public enum PurchaseFailureReason { PaymentDeclined }

	// The stand-in store always initializes, so it never gives a reason.
	public enum InitializationFailureReason { }

	public interface IPurchasingModule { }

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public partial class StandardPurchasingModule : IPurchasingModule
	{
		// The module carries nothing: a new one each time.
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public partial class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			definitions.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public partial class ProductDefinition
	{
		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}

		public string id { get; private set; }
		// The stand-in store uses the general id as its own.
		public string storeSpecificId { get { return id; } }
		public ProductType type { get; private set; }
	}

	public partial class ProductMetadata
	{
		public ProductMetadata(string localizedPriceString)
		{
			this.localizedPriceString = localizedPriceString;
		}

		public string localizedPriceString { get; private set; }
	}

	public partial class Product
	{
		public Product(ProductDefinition definition, ProductMetadata metadata)
		{
			this.definition = definition;
			this.metadata = metadata;
		}

		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get { return true; } }
	}

	public partial class ProductCollection
	{
		readonly List<Product> all;

		public ProductCollection(List<Product> products)
		{
			all = products;
		}

		// Null for an unknown id, as Unity IAP does.
		public Product WithID(string id)
		{
			return all.Find(p => p.definition.id == id);
		}
	}

	public partial class PurchaseEventArgs
	{
		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get; private set; }
	}

	public static partial class UnityPurchasing
	{
		// Answers at once: OnInitialized with every product the builder added, each at StoreStandIn.Price.
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			List<Product> products = new List<Product>();
			foreach (ProductDefinition d in builder.definitions)
				products.Add(new Product(d, new ProductMetadata(StoreStandIn.Price)));
			StandInStore store = new StandInStore(listener, new ProductCollection(products));
			Debug.Log("store: initialized with " + products.Count + " products");
			listener.OnInitialized(store, store);
		}
	}

	// The controller and its extensions (the Apple one included): one object, as the store hands them out.
	internal class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener listener;

		public StandInStore(IStoreListener listener, ProductCollection products)
		{
			this.listener = listener;
			this.products = products;
		}

		public ProductCollection products { get; private set; }

		// Unpaid: OnPurchaseFailed(PaymentDeclined), unless a test set StoreStandIn.PayForTests.
		public void InitiatePurchase(Product product)
		{
			if (StoreStandIn.PayForTests)
			{
				Debug.Log("store: paid " + product.definition.id);
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}
			else
			{
				Debug.Log("store: payment declined for " + product.definition.id);
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			return (T)(object)this;
		}

		// The store holds no purchases: restore succeeds with nothing to deliver.
		public void RestoreTransactions(Action<bool> callback)
		{
			Debug.Log("store: restore, nothing to restore");
			callback(true);
		}
	}
}
