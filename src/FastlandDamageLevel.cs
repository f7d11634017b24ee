/*
 * Each time this object is enabled, it unlocks or greys out its parent toggle widget. The choice
 * depends on how many of scenario products 1 to 9 are purchased, compared with a configured
 * minimum.
 */
using UnityEngine;

public class FastlandDamageLevel : MonoBehaviour
{
	public int minimumScenarioPurchased;
	
	void OnEnable()
	{
		// The count ranges from 0 to 9. A minimum above 9 keeps the parent locked, and a minimum
		// of 0 or less unlocks it on every enable.
		int purchased = 0;
		
		if(ProductScenarioInformations.isProductPurchased(1)) purchased++;
		if(ProductScenarioInformations.isProductPurchased(2)) purchased++;
		if(ProductScenarioInformations.isProductPurchased(3)) purchased++;
		if(ProductScenarioInformations.isProductPurchased(4)) purchased++;
		if(ProductScenarioInformations.isProductPurchased(5)) purchased++;
		if(ProductScenarioInformations.isProductPurchased(6)) purchased++;
		if(ProductScenarioInformations.isProductPurchased(7)) purchased++;
		if(ProductScenarioInformations.isProductPurchased(8)) purchased++;
		if(ProductScenarioInformations.isProductPurchased(9)) purchased++;
		
		if(purchased >= minimumScenarioPurchased)
		{
			transform.parent.GetComponent<UIWidget>().color = new Color(1.0f,1.0f,1.0f,1.0f);
			transform.parent.GetComponent<Collider>().enabled = true;
			transform.parent.GetComponent<UIToggle>().enabled = true;
			
			// Once unlocked, this object hides itself, so the check runs again only if something
			// re-enables it.
			this.gameObject.SetActive(false);
		}
		else
		{
			// The locked look is grey at 0.4 alpha, with collider and toggle disabled so the
			// parent cannot be clicked or switched.
			transform.parent.GetComponent<UIWidget>().color = new Color(0.5f,0.5f,0.5f,0.4f);
			transform.parent.GetComponent<Collider>().enabled = false;
			transform.parent.GetComponent<UIToggle>().enabled = false;
		}
	}
}
