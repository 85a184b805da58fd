/*
 * Shows or locks the kitchen appliances, ingredients and products in the upgrade menu, with one
 * method for each restaurant location. Each location method first marks a fixed set of slot
 * indices as available. It then reads Global unlock flags to set the remaining slots. Most flags
 * are ints, and any nonzero value counts as unlocked. Each flag-driven slot is set in both
 * branches, so calling a method again makes the menu match the current flags, re-locking a slot if
 * its flag has gone back to zero. Ingredient slots go through SetIngredientsAvailabilty, which
 * swaps between the item's own visuals and a lock icon with an unlock-level label.
 */
using UnityEngine;

public partial class UpgradeMenuState : MenuState
{
	/// <summary>
	/// Sandwich Street: appliances 0–2, ingredients 0–2 and product 0 are always open. Ingredients
	/// 3–6, product 2, and the pair product 1 plus appliance 3 depend on flags.
	/// </summary>
	private void CheckLockedItemsForSandwichStreet()
	{
		SetKitchenApplianceAvailabilty (0, true);
		SetKitchenApplianceAvailabilty (1, true);
		SetKitchenApplianceAvailabilty (2, true);

		SetIngredientsAvailabilty (2,true);
		SetIngredientsAvailabilty (0,true);
		SetIngredientsAvailabilty (1,true);

		SetProductAvailabilty (0, true);

		// The test is != 0 rather than == 1, so any nonzero stored value unlocks the slot. The
		// else branch sets false explicitly so a slot shown earlier is hidden again when its flag
		// reads zero.
		if(Global.SandwichTomatoUnlocked != 0){
			SetIngredientsAvailabilty (3, true);
		} else {
			SetIngredientsAvailabilty (3, false);
		}

		if(Global.SandwichLettuceUnlocked != 0){
			SetIngredientsAvailabilty (4, true);
		} else {
			SetIngredientsAvailabilty (4, false);
		}

		if(Global.SandwichHamUnlocked != 0){
			SetIngredientsAvailabilty (5, true);
		} else {
			SetIngredientsAvailabilty (5, false);
		}

		if(Global.SandwichOnionUnlocked != 0){
			SetIngredientsAvailabilty (6, true);
		} else {
			SetIngredientsAvailabilty (6, false);
		}

		if(Global.CookiesUnlocked != 0){
			SetProductAvailabilty (2,true);
		} else {
			SetProductAvailabilty (2, false);
		}

		// One flag opens both the product and the appliance it needs, so the two can never show
		// different states.
		if(Global.SoupUnlocked != 0){
			SetProductAvailabilty(1,true);
			SetKitchenApplianceAvailabilty(3,true);
		} else {
			SetProductAvailabilty (1, false);
			SetKitchenApplianceAvailabilty (3, false);
		}
	}

	/// <summary>
	/// Asian Cafe: appliances 0–3, ingredients 0, 3 and 5, and product 0 are always open.
	/// Ingredient 4 and product 2 each follow a single flag. Three flags each open an ingredient or
	/// product together with one appliance.
	/// </summary>
	private void CheckLockedItemsForAsianCafe()
	{
		SetKitchenApplianceAvailabilty (0, true);
		SetKitchenApplianceAvailabilty (1, true);
		SetKitchenApplianceAvailabilty (2, true);
		SetKitchenApplianceAvailabilty (3, true);

		SetIngredientsAvailabilty (0,true);
		SetIngredientsAvailabilty (3,true);
		SetIngredientsAvailabilty (5,true);

		SetProductAvailabilty (0, true);

		// This flag is read like the others: nonzero opens ingredient 4, zero locks it.
		if(Global.SoyGravy != 0){
			SetIngredientsAvailabilty (4, true);
		} else {
			SetIngredientsAvailabilty (4, false);
		}

		// The fish flag opens ingredient 1 and appliance 4 together. The steak flag below does the
		// same for ingredient 2 and appliance 6.
		if(Global.FishUnlocked != 0){
			SetIngredientsAvailabilty(1,true);
			SetKitchenApplianceAvailabilty (4, true);
		} else {
			SetIngredientsAvailabilty (1, false);
			SetKitchenApplianceAvailabilty (4, false);
		}

		if(Global.SteakUnlocked != 0){
			SetIngredientsAvailabilty(2,true);
			SetKitchenApplianceAvailabilty (6, true);
		} else {
			SetIngredientsAvailabilty (2, false);
			SetKitchenApplianceAvailabilty (6, false);
		}

		if(Global.AsianPuddingUnlocked != 0){
			SetProductAvailabilty(2, true);
		} else {
			SetProductAvailabilty(2, false);
		}

		// Opens product 1 together with appliance 5, keeping them in step.
		if(Global.DumplingUnlocked != 0){
			SetProductAvailabilty(1, true);
			SetKitchenApplianceAvailabilty (5, true);
		} else {
			SetProductAvailabilty(1, false);
			SetKitchenApplianceAvailabilty (5, false);
		}
	}

	/// <summary>
	/// BBQ Street: appliances 0–3, ingredients 0–2 and product 3 are always open. Appliances 4–6
	/// are each paired with an ingredient (4, 6 and 9). The other ingredients and products 0–2 and
	/// 4 follow their own flags.
	/// </summary>
	private void CheckLockedItemsForBBQStreet()
	{
		SetKitchenApplianceAvailabilty (0, true);
		SetKitchenApplianceAvailabilty (1, true);
		SetKitchenApplianceAvailabilty (2, true);
		SetKitchenApplianceAvailabilty (3, true);

		// Each of these three flags opens an ingredient and its appliance together. For example,
		// BBQMacCheeseUnlock set to 1 opens ingredient 6 and appliance 5, and 0 locks both.
		if(Global.BBQRootBeerUnlock != 0){
			SetIngredientsAvailabilty (4, true);
			SetKitchenApplianceAvailabilty (4, true);
		} else {
			SetIngredientsAvailabilty (4, false);
			SetKitchenApplianceAvailabilty (4, false);
		}
		if(Global.BBQMacCheeseUnlock != 0){
			SetIngredientsAvailabilty (6, true);
			SetKitchenApplianceAvailabilty (5, true);
		} else {
			SetIngredientsAvailabilty (6, false);
			SetKitchenApplianceAvailabilty (5, false);
		}
		if(Global.BBQCornDogUnlock != 0){
			SetIngredientsAvailabilty (9, true);
			SetKitchenApplianceAvailabilty (6, true);
		} else {
			SetIngredientsAvailabilty (9, false);
			SetKitchenApplianceAvailabilty (6, false);
		}

		// The base ingredients are set after the paired ones, but each call touches only its own
		// slot, so the order does not change the result.
		SetIngredientsAvailabilty (0, true);
		SetIngredientsAvailabilty (1, true);
		SetIngredientsAvailabilty (2, true);
		if(Global.BBQBreadUnlock != 0){
			SetIngredientsAvailabilty (7, true);
		} else {
			SetIngredientsAvailabilty (7, false);
		}
		if(Global.BBQBakedBeansUnlock != 0){
			SetIngredientsAvailabilty (8, true);
		} else {
			SetIngredientsAvailabilty (8, false);
		}
		if(Global.BBQGrilledCornUnlock != 0){
			SetIngredientsAvailabilty (3, true);
		} else {
			SetIngredientsAvailabilty (3, false);
		}
		if(Global.BBQGrilledZucchiniUnlock != 0){
			SetIngredientsAvailabilty (5, true);
		} else {
			SetIngredientsAvailabilty (5, false);
		}
		
		// Product 3 is the base item here rather than product 0, which is gated by its own flag.
		SetProductAvailabilty(3,true);
		if(Global.BBQKeyLimePieUnlock != 0){
			SetProductAvailabilty (0, true);
		} else {
			SetProductAvailabilty (0, false);
		}
		if(Global.BBQLollipopUnlock != 0){
			SetProductAvailabilty (1, true);
		} else {
			SetProductAvailabilty (1, false);
		}
		if(Global.BBQMugsUnlock != 0){
			SetProductAvailabilty (2, true);
		} else {
			SetProductAvailabilty (2, false);
		}
		if(Global.BBQCapsUnlock != 0){
			SetProductAvailabilty (4, true);
		} else {
			SetProductAvailabilty (4, false);
		}
	}

	/// <summary>
	/// Breakfast: appliances 0–4, ingredients 0–2 and product 2 are always open, so product 2 is
	/// the base item rather than 0.
	/// </summary>
	private void CheckLockedItemsForBreakFast()
	{
		SetKitchenApplianceAvailabilty (3, true);
		SetKitchenApplianceAvailabilty (2, true);
		SetKitchenApplianceAvailabilty (1, true);
		SetKitchenApplianceAvailabilty (0, true);
		SetKitchenApplianceAvailabilty (4, true);

		SetIngredientsAvailabilty (0, true);
		SetIngredientsAvailabilty (1, true);
		SetIngredientsAvailabilty (2, true);

		SetProductAvailabilty(2,true);

		// Bacon opens ingredient 3 with appliance 5, and sausage opens ingredient 4 with appliance
		// 7. The appliance indices are not in ingredient order, so each pair has to be read from
		// the call.
		if(Global.BaconUnlocked != 0){
			SetIngredientsAvailabilty (3, true);
			SetKitchenApplianceAvailabilty (5, true);
		} else {
			SetIngredientsAvailabilty (3, false);
			SetKitchenApplianceAvailabilty (5, false);
		}
		if(Global.SausageUnlocked != 0){
			SetIngredientsAvailabilty (4, true);
			SetKitchenApplianceAvailabilty (7, true);
		} else {
			SetIngredientsAvailabilty (4, false);
			SetKitchenApplianceAvailabilty (7, false);
		}
		if(Global.BakedBeanUnlocked != 0){
			SetIngredientsAvailabilty (5, true);
		} else {
			SetIngredientsAvailabilty (5, false);
		}
		// Pancake gates a product (1) and appliance 6, not an ingredient.
		if(Global.PancakeUnlocked != 0){
			SetProductAvailabilty(1, true);
			SetKitchenApplianceAvailabilty (6, true);
		} else {
			SetProductAvailabilty(1, false);
			SetKitchenApplianceAvailabilty (6, false);
		}
		if(Global.BreakfastDanishPastryUnlock != 0){
			SetProductAvailabilty(0, true);
		} else {
			SetProductAvailabilty(0, false);
		}
	}

	/// <summary>
	/// Waffle Street: appliances 0–3, ingredients 0–2 and product 0 are always open. Appliance 4,
	/// ingredients 3–8 and products 1–3 each follow one flag.
	/// </summary>
	private void CheckLockedItemsForWaffleStreet()
	{
		SetKitchenApplianceAvailabilty (0, true);
		SetKitchenApplianceAvailabilty (1, true);
		SetKitchenApplianceAvailabilty (2, true);
		SetKitchenApplianceAvailabilty (3, true);

		// Appliance 4 is the only appliance here that depends on a flag, and it unlocks nothing
		// else.
		if(Global.WaffleDomePlateUnlocked != 0){
			SetKitchenApplianceAvailabilty (4, true);
		} else {
			SetKitchenApplianceAvailabilty (4, false);
		}

		SetIngredientsAvailabilty (0, true);
		SetIngredientsAvailabilty (1, true);
		SetIngredientsAvailabilty (2, true);

		if(Global.StrawberryUnlock != 0){
			SetIngredientsAvailabilty (3, true);
		} else {
			SetIngredientsAvailabilty (3, false);
		}

		if(Global.BlackberryUnlock != 0){
			SetIngredientsAvailabilty (4, true);
		} else {
			SetIngredientsAvailabilty (4, false);
		}

		if(Global.WaffleStrawberrySyrupUnlock != 0){
			SetIngredientsAvailabilty (5, true);
		} else {
			SetIngredientsAvailabilty (5, false);
		}

		if(Global.WaffleMapleSyrupUnlock != 0){
			SetIngredientsAvailabilty (6, true);
		} else {
			SetIngredientsAvailabilty (6, false);
		}

		if(Global.IceCreanUnlock != 0){
			SetIngredientsAvailabilty (7, true);
		} else {
			SetIngredientsAvailabilty (7, false);
		}

		if(Global.WaffleBlueBerrySyrupUnlock != 0){
			SetIngredientsAvailabilty (8, true);
		} else {
			SetIngredientsAvailabilty (8, false);
		}

		// Product 0 is the base product; the three below it are gated individually.
		SetProductAvailabilty (0, true);

		if(Global.VanilaMilkShakeUnlock != 0){
			SetProductAvailabilty (1, true);
		} else {
			SetProductAvailabilty (1, false);
		}

		if(Global.ChocolateMilkShakeUnlock != 0){
			SetProductAvailabilty (2, true);
		} else {
			SetProductAvailabilty (2, false);
		}

		if(Global.CupCakeUnlocked != 0){
			SetProductAvailabilty(3,true);
		} else {
			SetProductAvailabilty(3,false);
		}
	}

	/// <summary>
	/// Ice Cream: only appliances 0 and 1 and ingredients 0–3 are always open. No product is fixed,
	/// so with every flag at zero all four products 0–3 show as locked.
	/// </summary>
	private void CheckLockedItemsForIceCream()
	{
		SetKitchenApplianceAvailabilty (0, true);
		SetKitchenApplianceAvailabilty (1, true);

		// This flag is tested with spaces around the condition but works like the rest: nonzero
		// opens appliance 2.
		if (Global.fridgeUnlockedForIceCream != 0) {
			SetKitchenApplianceAvailabilty (2, true);
		} else {
			SetKitchenApplianceAvailabilty (2, false);
		}

		// SpearmintSmoothieUnlock is read twice in this method: here for appliance 3, and again
		// below for product 0, so the two unlock together.
		if (Global.SpearmintSmoothieUnlock != 0) {
			SetKitchenApplianceAvailabilty (3, true);
		} else {
			SetKitchenApplianceAvailabilty (3, false);
		}

		SetIngredientsAvailabilty (0, true);
		SetIngredientsAvailabilty (1, true);
		SetIngredientsAvailabilty (2, true);
		SetIngredientsAvailabilty (3, true);

		// Ingredients 4–9 each follow their own flag, one to one, in index order.
		if(Global.ToffeePopcornUnlock != 0){
			SetIngredientsAvailabilty (4, true);
		} else {
			SetIngredientsAvailabilty (4, false);
		}

		if(Global.CaramalIcecreamUnlock != 0){
			SetIngredientsAvailabilty (5, true);
		} else {
			SetIngredientsAvailabilty (5, false);
		}

		if(Global.WaferCigarUnlock != 0){
			SetIngredientsAvailabilty (6, true);
		} else {
			SetIngredientsAvailabilty (6, false);
		}

		if(Global.MatchaIcecreamUnlock != 0){
			SetIngredientsAvailabilty (7, true);
		} else {
			SetIngredientsAvailabilty (7, false);
		}

		if(Global.ChocolateCandyUnlock != 0){
			SetIngredientsAvailabilty (8, true);
		} else {
			SetIngredientsAvailabilty (8, false);
		}

		if(Global.CrystalizedFlowerUnlock != 0){
			SetIngredientsAvailabilty (9, true);
		} else {
			SetIngredientsAvailabilty (9, false);
		}

		// Same flag as appliance 3 above, so appliance 3 and product 0 always share a state.
		if(Global.SpearmintSmoothieUnlock != 0){
			SetProductAvailabilty(0, true);
		} else {
			SetProductAvailabilty(0, false);
		}

		if(Global.RoseSmoothieUnlock != 0){
			SetProductAvailabilty(1, true);
		} else {
			SetProductAvailabilty(1, false);
		}

		if(Global.ForestBerrySmoothieUnlock != 0){
			SetProductAvailabilty(2, true);
		} else {
			SetProductAvailabilty(2, false);
		}

		if(Global.CakePopUnlock != 0){
			SetProductAvailabilty(3, true);
		} else {
			SetProductAvailabilty(3, false);
		}
	}

	/// <summary>
	/// Bubble Tea: appliances 0–3 and ingredients 0–2 are always open. No product is fixed, and
	/// product indices 0–2 and 4–5 each follow one flag.
	/// </summary>
	private void CheckLockedItemsForBubbleTea()
	{
		SetKitchenApplianceAvailabilty (0, true);
		SetKitchenApplianceAvailabilty (1, true);
		SetKitchenApplianceAvailabilty (2, true);
		SetKitchenApplianceAvailabilty (3, true);

		// The pretzel flag opens appliance 4 and product 3 together. Product 3 is set here and not
		// in the product block further down.
		if(Global.BubbleTeaPretzelUnlock != 0){
			SetKitchenApplianceAvailabilty (4, true);
			SetProductAvailabilty(3, true);
		} else {
			SetKitchenApplianceAvailabilty (4, false);
			SetProductAvailabilty(3, false);
		}

		SetIngredientsAvailabilty (0, true);
		SetIngredientsAvailabilty (1, true);
		SetIngredientsAvailabilty (2, true);

		if(Global.BubbleTeaCoconutAndVanillaUnlock != 0){
			SetIngredientsAvailabilty (3, true);
		} else {
			SetIngredientsAvailabilty (3, false);
		}

		if(Global.BubbleTeaMangoAndPassionFruitUnlock != 0){
			SetIngredientsAvailabilty (4, true);
		} else {
			SetIngredientsAvailabilty (4, false);
		}

		if(Global.BubbleTeaFruitGarnishUnlock != 0){
			SetIngredientsAvailabilty (5, true);
		} else {
			SetIngredientsAvailabilty (5, false);
		}

		if(Global.BubbleTeaBlackberryAndBlueberryUnlock != 0){
			SetIngredientsAvailabilty (6, true);
		} else {
			SetIngredientsAvailabilty (6, false);
		}

		if(Global.BubbleTeaStrawberryAndRaspberryUnlock != 0){
			SetIngredientsAvailabilty (7, true);
		} else {
			SetIngredientsAvailabilty (7, false);
		}
		// Products 0, 1, 2, 4 and 5 each follow one flag; index 3 was already set with the pretzel
		// appliance.
		if(Global.BubbleTeaBalloonUnlock != 0){
			SetProductAvailabilty(0, true);
		} else {
			SetProductAvailabilty(0, false);
		}

		if(Global.BubbleTeaCupsUnlock != 0){
			SetProductAvailabilty(1, true);
		} else {
			SetProductAvailabilty(1, false);
		}

		if(Global.BubbleTeaLollipopUnlock != 0){
			SetProductAvailabilty(2, true);
		} else {
			SetProductAvailabilty(2, false);
		}

		if(Global.BubbleTeaPopcornUnlock != 0){
			SetProductAvailabilty(4, true);
		} else {
			SetProductAvailabilty(4, false);
		}

		if(Global.BubbleTeaFortuneCookiesUnlock != 0){
			SetProductAvailabilty(5, true);
		} else {
			SetProductAvailabilty(5, false);
		}
	}

	/// <summary>
	/// Fish and Chips: appliances 0–4, ingredients 0 and 1, and product 0 are always open.
	/// Appliance 6, ingredients 3–4 and product 2 follow single flags. Chips and crumpet each open
	/// one ingredient or product together with one appliance.
	/// </summary>
	private void CheckLockedItemsForFishAndChipsStreet()
	{
		SetKitchenApplianceAvailabilty (0, true);
		SetKitchenApplianceAvailabilty (1, true);
		SetKitchenApplianceAvailabilty (2, true);
		SetKitchenApplianceAvailabilty (4, true);
		SetKitchenApplianceAvailabilty (3, true);

		if(Global.FishAndChipsFoodWarmerUnlock != 0){
			SetKitchenApplianceAvailabilty (6, true);
		} else {
			SetKitchenApplianceAvailabilty (6, false);
		}

		SetIngredientsAvailabilty (1,true);
		SetIngredientsAvailabilty (0,true);

		// Hand-cut chips opens ingredient 2 and appliance 5 together.
		if(Global.FishAndChipsHandCutChipsUnlock != 0){
			SetIngredientsAvailabilty (2,true);
			SetKitchenApplianceAvailabilty (5,true);
		} else {
			SetIngredientsAvailabilty (2, false);
			SetKitchenApplianceAvailabilty (5, false);
		}

		if(Global.FishAndChipsMustardUnlock != 0){
			SetIngredientsAvailabilty (3, true);
		} else {
			SetIngredientsAvailabilty (3, false);
		}

		if(Global.FishAndChipsMushyBeansUnlock != 0){
			SetIngredientsAvailabilty (4, true);
		} else {
			SetIngredientsAvailabilty (4, false);
		}

		// Crumpet opens product 1 and appliance 7 together.
		if(Global.FishAndChipsCrumpetUnlock != 0){
			SetProductAvailabilty(1, true);
			SetKitchenApplianceAvailabilty(7, true);
		} else {
			SetProductAvailabilty(1, false);
			SetKitchenApplianceAvailabilty(7, false);
		}

		SetProductAvailabilty (0, true);

		if(Global.FishAndChipsCherryTratUnlock != 0){
			SetProductAvailabilty(2, true);
		} else {
			SetProductAvailabilty(2, false);
		}
	}

	/// <summary>
	/// Alpine: appliances 0–4 and ingredients 0–3 are always open. Every product (0–2) depends on a
	/// flag.
	/// </summary>
	private void CheckLockedItemsForAlpine()
	{
		SetKitchenApplianceAvailabilty (0, true);
		SetKitchenApplianceAvailabilty (1, true);
		SetKitchenApplianceAvailabilty (2, true);
		SetKitchenApplianceAvailabilty (3, true);
		SetKitchenApplianceAvailabilty (4, true);

		// AlpineRostiUnlock is read twice, here for appliance 5 and below for ingredient 6, so
		// those two always share a state.
		if(Global.AlpineRostiUnlock != 0){
			SetKitchenApplianceAvailabilty (5, true);
		} else {
			SetKitchenApplianceAvailabilty (5, false);
		}

		SetIngredientsAvailabilty (0,true);
		SetIngredientsAvailabilty (1,true);
		SetIngredientsAvailabilty (2,true);
		SetIngredientsAvailabilty (3,true);

		// Ingredients 4–8 follow flags one to one; ingredient 6 reuses the rosti flag above.
		if(Global.AlpineMustardSauceUnlock != 0){
			SetIngredientsAvailabilty (4, true);
		} else {
			SetIngredientsAvailabilty (4, false);
		}

		if(Global.AlpineSauerkrautUnlock != 0){
			SetIngredientsAvailabilty (5, true);
		} else {
			SetIngredientsAvailabilty (5, false);
		}

		if(Global.AlpineRostiUnlock != 0){
			SetIngredientsAvailabilty (6, true);
		} else {
			SetIngredientsAvailabilty (6, false);
		}

		if(Global.AlpineCheeseUnlock != 0){
			SetIngredientsAvailabilty (7, true);
		} else {
			SetIngredientsAvailabilty (7, false);
		}

		if(Global.AlpineCurrySauceUnlock != 0){
			SetIngredientsAvailabilty (8, true);
		} else {
			SetIngredientsAvailabilty (8, false);
		}

		if(Global.AlpineShorleUnlock != 0){
			SetProductAvailabilty(0, true);
		} else {
			SetProductAvailabilty(0, false);
		}

		if(Global.AlpineFondueUnlock != 0){
			SetProductAvailabilty(1, true);
		} else {
			SetProductAvailabilty(1, false);
		}

		if(Global.AlpineBlackForestCakeUnlocked != 0){
			SetProductAvailabilty(2, true);
		} else {
			SetProductAvailabilty(2, false);
		}
	}

	/// <summary>
	/// Tapas: appliances 0–4, ingredients 0–2 and product 0 are always open. Several flags are read
	/// twice, each time opening an appliance together with an ingredient or a product. Chorizo,
	/// padron pepper and croquette pair with ingredients 4, 5 and 8. The pineapple, tamarind and
	/// watermelon frescas pair with products 1, 2 and 3.
	/// </summary>
	private void CheckLockedItemsForTapas()
	{
		SetKitchenApplianceAvailabilty (0, true);
		SetKitchenApplianceAvailabilty (1, true);
		SetKitchenApplianceAvailabilty (2, true);
		SetKitchenApplianceAvailabilty (3, true);
		SetKitchenApplianceAvailabilty (4, true);

		if(Global.IsTapasPineappleFrescaUnlock != 0){
			SetKitchenApplianceAvailabilty (5, true);
		} else {
			SetKitchenApplianceAvailabilty (5, false);
		}

		// This flag is a bool and is tested directly, unlike the int flags compared with != 0
		// elsewhere in this method.
		if(Global.isTapasFoodWormerUnlocked){
			SetKitchenApplianceAvailabilty (6, true);
		} else {
			SetKitchenApplianceAvailabilty (6, false);
		}

		if(Global.IsTapasChorizoUnlock != 0){
			SetKitchenApplianceAvailabilty (7, true);
		} else {
			SetKitchenApplianceAvailabilty (7, false);
		}

		if(Global.IsTapasTamarindFrescaUnlock != 0){
			SetKitchenApplianceAvailabilty (8, true);
		} else {
			SetKitchenApplianceAvailabilty (8, false);
		}

		if(Global.IsTapasWatermelonFrescaUnlock != 0){
			SetKitchenApplianceAvailabilty (9, true);
		} else {
			SetKitchenApplianceAvailabilty (9, false);
		}

		if(Global.IsTapasPadronPepperUnlock != 0){
			SetKitchenApplianceAvailabilty (10, true);
		} else {
			SetKitchenApplianceAvailabilty (10, false);
		}

		if(Global.IsTapasCroquetteUnlock != 0){
			SetKitchenApplianceAvailabilty (11, true);
		} else {
			SetKitchenApplianceAvailabilty (11, false);
		}

		SetIngredientsAvailabilty (0, true);
		SetIngredientsAvailabilty (1, true);
		SetIngredientsAvailabilty (2, true);

		if(Global.IsTapasLemonSliceUnlock != 0){
			SetIngredientsAvailabilty (3, true);
		} else {
			SetIngredientsAvailabilty (3, false);
		}

		// Same flag as appliance 7, so the chorizo ingredient and its appliance change state
		// together. The padron pepper and croquette checks below likewise repeat the flags used
		// for appliances 10 and 11.
		if(Global.IsTapasChorizoUnlock != 0){
			SetIngredientsAvailabilty (4, true);
		} else {
			SetIngredientsAvailabilty (4, false);
		}

		if(Global.IsTapasPadronPepperUnlock != 0){
			SetIngredientsAvailabilty (5, true);
		} else {
			SetIngredientsAvailabilty (5, false);
		}

		if(Global.IsTapasChilliAioliUnlock != 0){
			SetIngredientsAvailabilty (6, true);
		} else {
			SetIngredientsAvailabilty (6, false);
		}

		if(Global.IsTapasBechamelSauceUnlock != 0){
			SetIngredientsAvailabilty (7, true);
		} else {
			SetIngredientsAvailabilty (7, false);
		}

		if(Global.IsTapasCroquetteUnlock != 0){
			SetIngredientsAvailabilty (8, true);
		} else {
			SetIngredientsAvailabilty (8, false);
		}

		SetProductAvailabilty(0,true);

		// The three fresca flags already set appliances 5, 8 and 9 above. Here they also open
		// products 1–3.
		if(Global.IsTapasPineappleFrescaUnlock != 0){
			SetProductAvailabilty(1, true);
		} else {
			SetProductAvailabilty(1, false);
		}

		if(Global.IsTapasTamarindFrescaUnlock != 0){
			SetProductAvailabilty(2, true);
		} else {
			SetProductAvailabilty(2, false);
		}

		if(Global.IsTapasWatermelonFrescaUnlock != 0){
			SetProductAvailabilty(3, true);
		} else {
			SetProductAvailabilty(3, false);
		}

		if(Global.IsTapasTresLechesCakeUnlock != 0){
			SetProductAvailabilty(4, true);
		} else {
			SetProductAvailabilty(4, false);
		}
	}

    /// <summary>
    /// Sets one ingredient slot in the first ingredientUpgradeDetails entry. When open, it shows
    /// the item and clears the label. When locked, it shows the lock icon and an unlock-level
    /// label. ingredientID indexes both the menu slots and the UpgradeManager list for
    /// Global.cityID, so it must be in range for both or the indexing fails.
    /// </summary>
    private void SetIngredientsAvailabilty(int ingredientID, bool availability)
    {
        ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemInfo.SetActive(availability);
		// In city 6, ingredients 1, 2 and 8 have the image's parent object toggled. The
		// unconditional image toggle that follows still applies, so both the parent and the image
		// end up matching availability.
		if (Global.cityID == 6 && (ingredientID == 1 || ingredientID == 8 || ingredientID == 2)){
			ingredientUpgradeDetails [0].upgradeDetailsForIngredients [ingredientID].itemImage.transform.parent.gameObject.SetActive (availability);
		} else {
			ingredientUpgradeDetails [0].upgradeDetailsForIngredients [ingredientID].itemImage.gameObject.SetActive (availability);
		}

        ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemImage.gameObject.SetActive(availability);
        // The lock icon and the unlock-level label always show the inverse of the item: open hides
        // both, locked shows both.
        ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].lockImgObj.SetActive(!availability);
        ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].unlockLevelText.gameObject.SetActive(!availability);
        if (!availability)
        {
            // The language check compares against the exact string "Arabic"; any other value takes
            // the plain text path.
            if (Global.oldLanguageSelected == "Arabic")
            {
                // The label is built from the localized "itemUnlockLvl" text, a space, and the
                // unlockLevel for this city and ingredient. For unlockLevel 5 it reads that text
                // followed by " 5". ArabicFixer then reshapes the string for display.
                ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].unlockLevelText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("itemUnlockLvl") + " " + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[ingredientID].unlockLevel, false, false);
                // Only a MiddleLeft label is flipped to MiddleRight, so the Arabic text sits on
                // the right. Other alignments are left as they are, and nothing here flips a label
                // back.
                if (ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].unlockLevelText.alignment == TextAnchor.MiddleLeft)
                {
                    ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].unlockLevelText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
                ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].unlockLevelText.text = Localization.Get("itemUnlockLvl") + " " + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[ingredientID].unlockLevel;
        }
        else
        {
            // An open slot has no unlock-level label, so any text left from an earlier locked
            // state is cleared.
            ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].unlockLevelText.text = string.Empty;
            // Only city 0 does extra work for open ingredients; every other cityID falls through
            // with no further changes.
            switch (Global.cityID)
            {
                case 0:
                    // For ingredients 2 and up, the last child of itemInfo is shown while
                    // upgradeLevel is 0 and hidden once it is upgraded. For example, ingredient 3
                    // at level 0 shows it, and at level 1 hides it. Ingredients 0 and 1 leave that
                    // child untouched.
                    if (ingredientID >= 2)
                    {
                        if (UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[ingredientID].upgradeLevel == 0)
                        {
                            // childCount - 1 selects the last child, so itemInfo needs at least
                            // one child. With none, GetChild(-1) is out of bounds and Unity
                            // throws.
                            ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemInfo.transform.childCount - 1).gameObject.SetActive(true);
                        }
                        else
                        {
                            ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemInfo.transform.GetChild(ingredientUpgradeDetails[0].upgradeDetailsForIngredients[ingredientID].itemInfo.transform.childCount - 1).gameObject.SetActive(false);
                        }
                    }
                    break;
            }
        }
    }
}
