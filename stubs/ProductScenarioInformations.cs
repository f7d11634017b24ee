// Stand-in for the store's purchase records: every product answers unpaid; only a test's own call may mark one bought.
using System.Collections.Generic;

public class ProductScenarioInformations
{
	static HashSet<int> purchasedForTest = new HashSet<int>();

	public static bool isProductPurchased(int id) => purchasedForTest.Contains(id);

	public static void MarkPurchasedForTest(int id)
	{
		purchasedForTest.Add(id);
	}

	public static void ResetForTest()
	{
		purchasedForTest.Clear();
	}
}
