/*
 * Shows locker while productID is unpurchased and hides it once the product is bought.
 */
using UnityEngine;

namespace UI
{
	public class ScenarioMenu : MonoBehaviour
	{
		public int productID;

		public GameObject locker;

		public void refreshPurchaseState()
		{
			locker.SetActive(!ProductScenarioInformations.isProductPurchased(productID));
		}
	}
}
