using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>The billing stand-in: unpaid unless a test sets it to pay.</summary>
public class BillingTests
{
	[Fact]
	public void PurchaseIsRefusedByDefault()
	{
		Harness.Boot();
		Assert.False(StoreStandIn.PayForTests);
		Harness.Run("click Shop Button");
		Object.FindObjectOfType<IAPManager>().BuyKing();
		EngineHost.Run(1f);
		Assert.Equal(0, PlayerPrefs.GetInt("Noble"));
		Assert.Contains(EngineHost.Log, l => l.Contains("OnPurchaseFailed") && l.Contains("PaymentDeclined"));
		Assert.Empty(Harness.Errors());
	}
}
