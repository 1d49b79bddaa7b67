// Billing-service stand-in for the app store: every purchase and restore answers unpaid. Only a
// test's own call may set Paid.
using System;

public static class BillingService
{
	public static bool Paid { get; set; }

	public static void Purchase(string productId, Action<string, bool> onResult)
	{
		Console.WriteLine("[Billing] purchase " + productId + ": " + (Paid ? "paid" : "unpaid"));
		onResult(productId, Paid);
	}

	public static void Restore(string productId, Action<string, bool> onResult)
	{
		Console.WriteLine("[Billing] restore " + productId + ": " + (Paid ? "paid" : "unpaid"));
		onResult(productId, Paid);
	}
}
