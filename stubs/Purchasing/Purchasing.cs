// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that knows the builder's products and answers every purchase unpaid.
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
	/// <summary>What ConfigurationBuilder.Instance takes; StandardPurchasingModule is the one there is.</summary>
	public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }

	public enum PurchaseProcessingResult { Complete }

	/// <summary>Why a purchase failed; the stand-in store only ever declines payment.</summary>
	public enum PurchaseFailureReason { PaymentDeclined }

	/// <summary>Why initializing failed; the stand-in store never fails to initialize.</summary>
	public enum InitializationFailureReason { PurchasingUnavailable }

	public class StandardPurchasingModule : IPurchasingModule
	{
		static readonly StandardPurchasingModule module = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return module; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id));
			return this;
		}
	}

	public class ProductDefinition
	{
		public readonly string id;
		public readonly string storeSpecificId;

		internal ProductDefinition(string id) { this.id = id; storeSpecificId = id; }
	}

	public class Product
	{
		public readonly ProductDefinition definition;
		public bool availableToPurchase { get { return true; } }

		internal Product(ProductDefinition definition) { this.definition = definition; }
	}

	public class ProductCollection
	{
		readonly List<Product> all = new List<Product>();

		internal ProductCollection(IEnumerable<ProductDefinition> definitions)
		{
			foreach (var d in definitions) all.Add(new Product(d));
		}

		/// <summary>The product with that id, or null when the builder did not add it.</summary>
		public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public readonly Product purchasedProduct;
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		/// <summary>No store-specific extensions exist here: always null.</summary>
		T GetExtension<T>();
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// FOR TESTS ONLY. While true, InitiatePurchase approves and calls the listener's
		/// ProcessPurchase instead of OnPurchaseFailed. Only a test may set it (and should set it
		/// back to false); nothing in host/ or src/ touches it.
		/// </summary>
		public static bool ApproveForTest;

		/// <summary>Calls the listener's OnInitialized at once, with the products the builder added.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, new ProductCollection(builder.products));
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider
		{
			readonly IStoreListener listener;
			public ProductCollection products { get; }

			public Store(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

			public void InitiatePurchase(Product product)
			{
				if (ApproveForTest)
				{
					Console.WriteLine("[purchasing] " + product.definition.id + ": approved (test)");
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
				else
				{
					Console.WriteLine("[purchasing] " + product.definition.id + ": not paid");
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}

			public T GetExtension<T>() { return default(T); }
		}
	}
}
