/*
 * Shows a price in one of three layouts: a plain price; a discount badge with both the discounted
 * and original prices; or a discount badge beside the single price label. Each Init sets the
 * visibility of the badge and all three price labels. Calling one overload after another therefore
 * leaves nothing from the earlier layout showing.
 */
using UnityEngine;

public class PriceBoxScript : MonoBehaviour
{
	[SerializeField]
	private GameObject discountPercentageBox;

	[SerializeField]
	private UILabel discountPercentageLabel;

	[SerializeField]
	private UILabel priceLabel;

	[SerializeField]
	private UILabel discountedPriceLabel;

	[SerializeField]
	private UILabel notDiscountedPriceLabel;

	public void Init(string price)
	{
		discountPercentageBox.SetActive(false);
		priceLabel.gameObject.SetActive(true);
		discountedPriceLabel.gameObject.SetActive(false);
		notDiscountedPriceLabel.gameObject.SetActive(false);
		priceLabel.text = price;
	}

	public void Init(int discountPercentage, string discountedPrice, string notDiscountedPrice)
	{
		discountPercentageBox.SetActive(true);
		priceLabel.gameObject.SetActive(false);
		discountedPriceLabel.gameObject.SetActive(true);
		notDiscountedPriceLabel.gameObject.SetActive(true);
		// "#0" prints a whole number of at least one digit, so 25 gives "-25%" and 0 gives "-0%".
		discountPercentageLabel.text = string.Format("-{0:#0}%", discountPercentage);
		discountedPriceLabel.text = discountedPrice;
		notDiscountedPriceLabel.text = notDiscountedPrice;
	}

	public void Init(int discountPercentage, string discountedPrice)
	{
		discountPercentageBox.SetActive(true);
		priceLabel.gameObject.SetActive(true);
		discountedPriceLabel.gameObject.SetActive(false);
		notDiscountedPriceLabel.gameObject.SetActive(false);
		discountPercentageLabel.text = string.Format("-{0:#0}%", discountPercentage);
		priceLabel.text = discountedPrice;
	}
}
