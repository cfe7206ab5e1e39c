// Stand-in for VoxelBusters Native Plugins' billing: a store that lists its products and answers
// at once that nothing is bought; a purchase or restore fails unless a test lets the next succeed.
using System;

namespace VoxelBusters.NativePlugins {
	public enum eBillingTransactionState { PURCHASED, FAILED, RESTORED }

	public enum eBillingTransactionVerificationState { NOT_CHECKED, SUCCESS, FAILED }

	public class BillingProduct {
		public string ProductIdentifier;
		public string LocalizedPrice;

		public BillingProduct(string productIdentifier, string localizedPrice) {
			ProductIdentifier = productIdentifier;
			LocalizedPrice = localizedPrice;
		}
	}

	public class BillingTransaction {
		public string ProductIdentifier;
		public eBillingTransactionState TransactionState;
		public eBillingTransactionVerificationState VerificationState;
		public string Error;
	}

	public class Billing {
		public static event Action<BillingProduct[], string> DidFinishRequestForBillingProductsEvent;
		public static event Action<BillingTransaction> DidFinishProductPurchaseEvent;
		public static event Action<BillingTransaction[], string> DidFinishRestoringPurchasesEvent;

		// For tests only: the next BuyProduct or RestorePurchases succeeds. Nothing in the game or
		// the start sets it; Engine.Reset clears it.
		public static bool TestOnly_NextPurchaseSucceeds;

		static Billing() {
			UnityEngine.Engine.OnReset += () => TestOnly_NextPurchaseSucceeds = false;
		}

		static bool TakeTestSuccess() {
			bool ok = TestOnly_NextPurchaseSucceeds;
			TestOnly_NextPurchaseSucceeds = false;
			return ok;
		}

		/// <summary>
		/// The argument is ignored, and the answer comes at once with NPSettings' product list and
		/// no error, where the plugin asks the store about the products it is given and answers
		/// later.
		/// </summary>
		public void RequestForBillingProducts(BillingProduct[] products) {
			if (DidFinishRequestForBillingProductsEvent != null)
				DidFinishRequestForBillingProductsEvent(NPSettings.Billing.Products, null);
		}

		public bool IsProductPurchased(BillingProduct product) {
			return false;
		}

		/// <summary>
		/// Always true here, where the plugin asks the device whether payments are allowed.
		/// </summary>
		public bool CanMakePayments() {
			return true;
		}

		public void BuyProduct(BillingProduct product) {
			BillingTransaction t = new BillingTransaction();
			t.ProductIdentifier = product.ProductIdentifier;
			if (TakeTestSuccess()) {
				t.TransactionState = eBillingTransactionState.PURCHASED;
				t.VerificationState = eBillingTransactionVerificationState.SUCCESS;
			} else {
				t.TransactionState = eBillingTransactionState.FAILED;
				t.Error = "Purchase failed.";
			}
			if (DidFinishProductPurchaseEvent != null)
				DidFinishProductPurchaseEvent(t);
		}

		public void RestorePurchases() {
			BillingTransaction[] restored = new BillingTransaction[0];
			string error = "No purchases to restore.";
			if (TakeTestSuccess()) {
				BillingTransaction t = new BillingTransaction();
				t.ProductIdentifier = NPSettings.Billing.Products[0].ProductIdentifier;
				t.TransactionState = eBillingTransactionState.RESTORED;
				t.VerificationState = eBillingTransactionVerificationState.SUCCESS;
				restored = new BillingTransaction[] { t };
				error = null;
			}
			if (DidFinishRestoringPurchasesEvent != null)
				DidFinishRestoringPurchasesEvent(restored, error);
		}
	}
}
