/*
 * UI references of one store offer pack: its SKU, price, timer, coin and gem amounts with bonus
 * and multiplier tags, and purchase limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfferStack : MonoBehaviour
{
	public string sku;
	public Text buyPrice;
	public Text timerText;
	public Text coinAmountText;
	public Text coinBonusAmountText;
	public Text gemAmountText;
	public Text gemBonusAmountText;
	// [0] shows the 2x tag, [1] the 3x tag.
	public GameObject[] coinMultiplierObjects;
	public GameObject[] gemMultiplierObjects;
	public GameObject limit;
	public Text offerLimit;
}
