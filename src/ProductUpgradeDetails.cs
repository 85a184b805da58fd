/*
 * A serializable wrapper holding the kitchen upgrade details of one product.
 */
using System;

[Serializable]
public class ProductUpgradeDetails {

	public UpgradeDetailsForKitchen[] upgradeDetailsForProduct;
}
