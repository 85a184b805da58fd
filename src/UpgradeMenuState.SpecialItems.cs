/*
 * Spends the GameManager.TG balance on special items for the city in Global.cityID.
 * UnlockSpecialItems buys an item the first time. RefillSpecialItem2 and the per-item refill
 * methods top a stock count back up to its UpgradeManager maximum, and
 * EnableRefillPopupForSpecialItem2 opens the in-game refill popup with the price filled in. Each
 * purchase compares TG with a price from an UpgradeManager table, indexed through an entry of the
 * city's productUpgrade list. When TG is short it shows the notEnoughGems popup and points the
 * store at its Store tab; otherwise it deducts, fills the Global sink fields, sends currency_sunk,
 * refreshes the treasury and calls CheckLockedItems and UpdateUpgradeItems. Opening the popup
 * disables the current kitchen's dust bin collider, and a successful refill enables it again.
 */
using UnityEngine;

public partial class UpgradeMenuState : MenuState
{
    /// <summary>
    /// Unlocks one special item of the current city for its gem price. itemIndex is used both as an
    /// entry of the city's productUpgrade list and as a SpecialItemType value. After payment, the
    /// pair of item type and city chooses which Global unlock flag, stock count and analytics label
    /// are written.
    /// </summary>
    public void UnlockSpecialItems(int itemIndex)
    {
        // When Global.cityID is 1 and the caller passes BruschettaDipItem_4, the index becomes
        // BruschettaDipItem_1. Both the price lookup below and the item switch then use the
        // BruschettaDipItem_1 entry.
        if (Global.cityID == 1 && itemIndex == (int)SpecialItemType.BruschettaDipItem_4)	//que--for pizza-chocotruffle uses the same control which cheesecake have
        {
            itemIndex = (int)SpecialItemType.BruschettaDipItem_1;
        }
        // Price data for the item is the current city's productUpgrade entry at itemIndex. An
        // itemIndex past the end of that list throws before any balance check happens.
        ProductUpgrade aUpgradeSet = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[itemIndex];
        //CON--to find the sp item for BBQ city
        if (Global.cityID == (int)City.BBQ)
        {
            // For BBQ the price is read from entry 0 whatever itemIndex was passed. Only this
            // lookup changes; itemIndex itself is kept and still drives the switch below.
            aUpgradeSet = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0];
        }
        // The unlock price is the first element of upgradeCostGolds. It is compared with TG and
        // reported below as pcSunk with gcSunk "0", the same way the refills report their gem
        // prices.
        int goldsRequired = aUpgradeSet.upgradeCostGolds[0];
        // The comparison is strict, so a balance equal to the price is enough. For example, TG 50
        // with price 50 buys the item and leaves 0, while TG 49 takes this branch.
        if (GameManager.TG < goldsRequired)
        {
            // In the not-enough branch nothing is deducted or unlocked and the lock lists are not
            // refreshed. The popup, the store tab choice and the disabled tap sound are the only
            // effects.
            MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
            CitySelectionState.instance.storeID = (int)Cities.Store;			// setting up tab to DIAMONDS
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        }
        else
        {
            // The balance is charged before any flag is set. Nothing after this point checks TG
            // again or gives the amount back.
            GameManager.TG -= goldsRequired;

            // The running total is raised before CheckAchievement so the achievement check already
            // counts this purchase.
            Global.totalGemsSpent += goldsRequired;

            CheckAchievement();

            // The sink fields are filled now, but currency_sunk is sent only after the item
            // switch. That way the Global.upgradeName set by the switch travels with the same
            // event.
            Global.sinkType = "special_item_unlock";
            Global.gcSunk = "0";
            Global.pcSunk = goldsRequired.ToString();
            // The same price is stored twice, as text in pcSunk and as a number in pcSunkDouble.
            // The gold side is zero in both forms.
            Global.gcSunkDouble = 0;
            Global.pcSunkDouble = goldsRequired;
            // The shown balance is refreshed right after the deduction, before the item flags
            // below are written.
            MainMenuState.instance.UpdateTreasury();
            

            // purchasePitch is cleared before the success sound, as the Welcome refill also does.
            SoundManager.instance.purchasePitch = false;
            SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);


            //CON--to unlock the specific sp item for breakfast city
            if (Global.cityID == (int)City.Breakfast && itemIndex == 0)
            {
                // Breakfast callers pass index 0, so the price above came from productUpgrade
                // entry 0. Remapping here, after the price lookup, sends the unlock into the
                // Breakfast case of the BruschettaDipItem_1 branch.
                itemIndex = (int)SpecialItemType.BruschettaDipItem_1;
            }
            
            // This is a two-level dispatch: the outer case is the item slot and the inner case is
            // the city. A slot and city pair with no matching case writes no flag, count or label.
            switch (itemIndex)
            {
                case (int)SpecialItemType.BruschettaDipItem_1:
                {
                    switch (Global.cityID)
                    {
                        //Pizza City, 
                        case (int)City.Pizza:
                            {
                                // Most unlock cases follow the same steps. They set the Unlocked
                                // flag to 1 and fill the stock count to its UpgradeManager
                                // maximum, so the item starts full. They also raise
                                // totalNumberOfItemsUnlocked by one and set the upgradeName label
                                // that the currency_sunk event carries.
                                Global.ChocolateTruffleUnlocked = 1;
                                Global.ChocolateTruffleCount = UpgradeManager.maxCountChoclateTruffle;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L2_special_item_ChocolateTruffle";

                                break;
                            }
                        //Maxicon City, 
                        case (int)City.Maxicon:
                            {

                                Global.ChurrosUnlocked = 1;
                                Global.ChurrosCount = UpgradeManager.maxCountChurros;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L3_special_item_Churros";

                                break;
                            }
                        //Bakery City
                        case (int)City.Bakery:
                            {
                                Global.DonutUnlocked = 1;
                                Global.DonutCount = UpgradeManager.maxCountDonuts;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L4_special_item_Donut";
                                break;
                            }
                        //Sandwich City
                        case (int)City.Sandwich:
                            {
                                Global.CookiesUnlocked = 1;
                                Global.CookiesCount = UpgradeManager.maxCountCookies;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L5_special_item_Cookies";
                                break;
                            }
                        //Asian City
                        case (int)City.Asian:
                            {
                                Global.AsianPuddingUnlocked = 1;
                                Global.AsianPuddingCount = UpgradeManager.maxCountPudding;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L6_special_item_AsianPudding";
                                break;
                            }
                        //BBQ City
                        case (int)City.BBQ:
                            {
                                // BBQ arrives here with its original itemIndex, even though its
                                // price was read from entry 0 above.
                                Global.BBQKeyLimePieUnlock = 1;
                                Global.BBQKeyLimePieCount = UpgradeManager.maxCountKeyLime;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L7_special_item_BBQKeyLimePie";
                                break;
                            }
                        //Breakfast City
                        case (int)City.Breakfast:
                            {
                                Global.BreakfastDanishPastryUnlock = 1;
                                Global.BreakfastDanishPastryCount = UpgradeManager.maxCountDanishPastry;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L8_special_item_DanishPastry";

                                break;
                            }
                        //Waffle City
                        case (int)City.Waffle:
                            {
                                // Waffle and BubbleTea write nothing in this slot. Their items are
                                // unlocked under BruschettaDipItem_2 and BruschettaDipItem_4.
                                break;
                            }
                        //BubbleTea
                        case (int)City.BubbleTea:
                            {
                                break;
                            }
                        //Fish and Chips City
                        case (int)City.FishAndChips:
                            {
                                Global.FishAndChipsCherryTratUnlock = 1;
                                Global.FishAndChipsCherryTratCount = UpgradeManager.maxCountCherryTrat;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L12_special_item_CherryTart";
                                break;
                            }
                        //Alpine City
                        case (int)City.Alpine:
                            {
                                Global.AlpineBlackForestCakeUnlocked = 1;
                                Global.AlpineBlackForestCakeCount = UpgradeManager.maxBlackForestCake;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L13_special_item_BlackForestCake";
                                break;
                            }
                    }
                    break;
                }
                case (int)SpecialItemType.BruschettaDipItem_2:
                {
                    switch (Global.cityID)
                    {
                        //Waffle City
                        case (int)City.Waffle:
                            {
                                Global.CupCakeUnlocked = 1;
                                Global.CupCakeCount = UpgradeManager.maxCountCupcake;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L9_special_item_Cupcake";
                                break;
                            }
                        //IceCream City
                        case (int)City.Icecream:
                            {
                                Global.CakePopUnlock = 1;
                                Global.CakePopCount = UpgradeManager.maxCountCakePop;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L10_special_item_CakePop";
                                break;
                            }
                    }
                    break;
                }
                case (int)SpecialItemType.BruschettaDipItem_3:
                {
                    switch (Global.cityID)
                    {
                        //Welcome City
                        case (int)City.Welcome:
                            {
                                // The Welcome item in this slot sets its unlock flag, counter and
                                // label but no stock count.
                                Global.IsSpecialItem_1_Unlocked = 1;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L1_special_item_CheeseCake";
                                //if bruschetta first time through onboarding not completed
                                if (Global.isBruschettaOnBoardingDone == false)
                                {
                                    // onBoardingPlaying is raised before the message is shown.
                                    // While it is true, RefillChocolateTruffle and RefillChurros
                                    // do nothing, and the Welcome refill accepts only the
                                    // ranOutOfCheeseCakes step.
                                    OnBoarding.instance.onBoardingPlaying = true;

                                    //if cheesecake onboarding is done
                                    if (Global.isCheeseCakeOnBoardingDone == true)
                                    {
                                        // The message depends on the other Welcome item.
                                        // onceBruschettaMsgUI is shown when the cheesecake
                                        // onboarding is done, and youCanServeBruschettaUI
                                        // otherwise.
                                        OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.onceBruschettaMsgUI);
                                    }
                                    else
                                    {
                                        OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.youCanServeBruschettaUI);
                                    }
                                }
                                break;
                            }
                        //Tapas City
                        case (int)City.Tapas:
                            {
                                Global.IsTapasTresLechesCakeUnlock = 1;
                                Global.TapasTresLechesCakeCount = UpgradeManager.maxTresLechesCake;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L14_special_item_TresLechesCake";
                                break;
                            }
                    }
                    break;
                }
                case (int)SpecialItemType.BruschettaDipItem_4:
                {
                    switch (Global.cityID)
                    {
                        //Welcome City
                        case (int)City.Welcome:
                            {
                                // Unlike the slot above, this Welcome item also fills SI_2_Count
                                // to maxSI2. That is the count RefillSpecialItem2 tops up for
                                // Welcome.
                                Global.IsSpecialItem_2_Unlocked = 1;
                                Global.SI_2_Count = UpgradeManager.maxSI2;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L1_special_item_CheeseCake";
                                // This mirrors the slot above with the two onboarding flags
                                // swapped. It runs only while the cheesecake onboarding is not
                                // done, and shows onceCheeseCakeMsgUI if the bruschetta onboarding
                                // already ran, else youCanServeCheeseCakeUI.
                                if (Global.isCheeseCakeOnBoardingDone == false)
                                {
                                    OnBoarding.instance.onBoardingPlaying = true;
                                    //if bruschetta onboarding is done
                                    if (Global.isBruschettaOnBoardingDone == true)
                                    {
                                        OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.onceCheeseCakeMsgUI);
                                    }
                                    else
                                    {
                                        OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.youCanServeCheeseCakeUI);
                                    }
                                }

                                break;
                            }
                        //BubbleTea
                        case (int)City.BubbleTea:
                            {
                                // BubbleTea's count is filled from maxCountFortuneCookie, the
                                // stock that RefillFortuneCookies is reached for from
                                // RefillSpecialItem2.
                                Global.BubbleTeaFortuneCookiesUnlock = 1;
                                Global.BubbleTeaFortuneCookiesCount = UpgradeManager.maxCountFortuneCookie;
                                Global.totalNumberOfItemsUnlocked++;
                                Global.upgradeName = "L11_special_item_FortuneCookies";
                                break;
                            }
                    }
                    break;
                }
            }


            //Analytics Event for sunk
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
            
            // These run last, after the flags above are set, so lock state and the upgrade list
            // are rebuilt from the new unlock values.
            CheckLockedItems();
            UpdateUpgradeItems();
        }
    }

    /// <summary>
    /// Refills the current city's special item to its maximum. Welcome is handled inline against
    /// SI_2_Count and refillCostSI2. Cities from Pizza to Alpine forward to their own refill
    /// method, and Tapas, Treats and the Fun cities fall into empty branches where the call does
    /// nothing.
    /// </summary>
    public void RefillSpecialItem2()
    {
        if (Global.cityID == (int)City.Welcome)
        {
            //CON--to make sure the item refill count is 0 when player out of stocks and OB in UI state
            if (!OnBoarding.instance.onBoardingPlaying || OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.ranOutOfCheeseCakes)
            {
                // Because && binds tighter than ||, the outer test passes when no onboarding is
                // playing, or when the one playing is ranOutOfCheeseCakes. Here a count already at
                // maxSI2 ends the call with no popup, sound or charge.
                if (Global.SI_2_Count < UpgradeManager.maxSI2)
                {
                    //on boarding for noMoreCheeseCakelocked, if bruschetta is not played
                    if(OnBoarding.instance.onBoardingPlaying && !Global.isRanOutOfCheeseOnBoardingDone && !Global.isRanOutOfBruschettaOnBoardingDone)
                    {
                        // This runs while the ranOutOfCheeseCakes onboarding is showing and
                        // neither ran-out step is marked done. timeScale returns to 1 and the step
                        // is hidden before the gem check, so the step closes even if the purchase
                        // fails below.
                        Time.timeScale = 1;
                        OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.ranOutOfCheeseCakes);
                        //CON--On board timer correction after the on board
                        CustomerHandler.instance.startTime += Time.time - OnBoarding.instance.timeBeforeOnBoarding;
                        // The line above moves startTime forward by the time the onboarding was on
                        // screen. For example, shown at Time.time 40 and closed at 55 adds 15, so
                        // the customer timer skips the pause. The playing and timer flags are
                        // cleared only after that adjustment.
                        OnBoarding.instance.onBoardingPlaying = false;
                        OnBoarding.instance.disableTimer = false;
                        // Marking the step done stops this branch from running again on later
                        // refills.
                        Global.isRanOutOfCheeseOnBoardingDone = true;

                    }

                    //if player dont have enough "gold" to fill "CheeseCake" special item
                    if (GameManager.TG < UpgradeManager.refillCostSI2[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel])
                    {
                        // The price is refillCostSI2 indexed by the upgradeLevel of productUpgrade
                        // entry 5; level 2, for example, reads refillCostSI2[2], and a level past
                        // the array end throws. When TG is short during gameplay, timeScale is set
                        // to 0 and effects are muted so the popup sits over a paused scene. In
                        // menus nothing is paused.
                        if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                        {
                            Time.timeScale = 0;
                            SoundManager.instance.MuteAllSFXFromList(true);
                        }
                        CitySelectionState.instance.storeID = (int)Cities.Store;			// setting up tab to DIAMONDS
                        MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
                        // ctaSource records which product sent the player toward the store: the
                        // product name of entry 5 followed by "_".
                        Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].productName + "_";
                        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                        // This early return leaves SI_2_Count and TG as they were.
                        return;
                    }

                    //if refill "Special Item 2" is active, disable it
                    if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
                    {
                        // The refill prompt is hidden because the stock is about to be full.
                        // GetComponent looks only on this GameObject, so the prompt is touched
                        // only when an InGameState sits on the same object.
                        GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
                    }
                    //set CheeseCake's special item as max
                    Global.SI_2_Count = UpgradeManager.maxSI2;

                    //while player filling at UI, fill the CheeseCake meter
                    if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                    {
                        // Fill updates the in-game meter. Outside gameplay only the Global count
                        // changes.
                        SpecialItem2.instance.Fill();
                    }

                    //set boolean value "refilledOnceSI2" true, while player fills the CheeseCake special item
                    if (refilledOnceSI2 == false)
                    {
                        // This method only ever sets the flag to true. It records that at least
                        // one Welcome refill has been bought.
                        refilledOnceSI2 = true;
                    }

                    //decrement gem count for player
                    GameManager.TG -= UpgradeManager.refillCostSI2[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel)];

                    Global.sinkType = "refill_special_item";
                    Global.gcSunk = "0";
                    // Every use of the price repeats the same lookup, so all of them agree as long
                    // as the upgrade level of entry 5 does not change during the call.
                    Global.pcSunk = UpgradeManager.refillCostSI2[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel)].ToString();
                    Global.pcSunkDouble = UpgradeManager.refillCostSI2[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel)];
                    Global.gcSunkDouble = 0;
                    Global.upgradeName = "refill_special_item_CheeseCake";
                    // The level used for pricing is reported with the event, so the sunk amount
                    // can be matched to its price tier.
                    Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel;
                   
                    //Analytics Event for sunk
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

                    
                    // Unlike UnlockSpecialItems, the running total is raised after the event is
                    // sent. It still comes before CheckAchievement, which therefore counts this
                    // refill.
                    Global.totalGemsSpent += UpgradeManager.refillCostSI2[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel)];
                    
                    // The guard uses GetComponent on this object, but the popup is reached through
                    // the InGameState.instance singleton.
                    if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);
                    // This turns the dust bin collider back on; EnableRefillPopupForSpecialItem2
                    // turned it off when it opened the popup.
                    EnableDustBinCollider();
                    CheckAchievement();

                    //update gem text for player
                    MainMenuState.instance.UpdateTreasury();

                    // purchasePitch is cleared before the success sound. The Pizza and Maxicon
                    // refills play the same sound without touching it.
                    SoundManager.instance.purchasePitch = false;
                    SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

                    // Lock state and upgrade list are rebuilt after both the stock and the balance
                    // have changed.
                    CheckLockedItems();
                    UpdateUpgradeItems();
                }
            }
        }
        else if (Global.cityID == (int)City.Pizza)
        {
            // Each remaining city branch calls exactly one refill method and does nothing before
            // or after it.
            RefillChocolateTruffle();
        }
        else if (Global.cityID == (int)City.Maxicon)
        {
            RefillChurros();

        }
        else if(Global.cityID == (int)City.Bakery)
        {
            RefillDonuts();
        }
        else if(Global.cityID == (int)City.Sandwich)
        {
            RefillCookies();
        }
        else if(Global.cityID == (int)City.Asian)
        {
            RefillPudding();

        }
        else if(Global.cityID == (int)City.BBQ)
        {
            RefillKeyLime();

        }
        else if(Global.cityID == (int)City.Breakfast)
        {
            RefillDanishPastry();

        }
        else if(Global.cityID == (int)City.Waffle)
        {
            RefillCupCake();
        }
        else if(Global.cityID == (int)City.Icecream)
        {
            RefillCakePop();
        }
        else if(Global.cityID == (int)City.BubbleTea)
        {
            RefillFortuneCookies();
        }
        else if(Global.cityID == (int)City.FishAndChips)
        {
            RefillCherryBakewellTarts();
        }
        else if(Global.cityID == (int)City.Alpine)
        {
            RefillBlackForestCake();
        }
        else if(Global.cityID == (int)City.Tapas)
        {

        }
        else if(Global.cityID == (int)City.Treats)
        {

        }
        else if(Global.cityID == (int)City.FunTokyo)
        {

        }
        else if(Global.cityID == (int)City.FunSoFunFair)
        {

        }
        else if(Global.cityID == (int)City.FunThresDimensions)
        {

        }
        else if(Global.cityID == (int)City.FunShoppingClicks)
        {

        }
        else if(Global.cityID == (int)City.FunDesertClick)
        {

        }
        else if(Global.cityID == (int)City.FunChristmasFair)
        {

        }
        else if(Global.cityID == (int)City.FunAlpineFair)
        {

        }
        else if(Global.cityID == (int)City.FunHalloween)
        {

        }
        else if(Global.cityID == (int)City.FunWaterWonder)
        {

        }


    }

    //in game popup of special item 2 refill, coming from UI
    public void EnableRefillPopupForSpecialItem2()
    {
        // For every city, the popup is shown and the kitchen's dust bin collider disabled before
        // the switch. A city with no case below, such as Tapas, gets the popup with its position
        // and cost text left as they were.
        InGameState.instance.refillPopup.SetActive(true);
        DisableDustBinCollider();
        // Each case moves the popup to refillPopupPos, writes the refill price for the current
        // upgrade level into the button text and plays a tap sound.
        switch (Global.cityID)
        {
            //   Welcome City,
            case (int)City.Welcome:
            {
                InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                // Welcome shows refillCostSI2 at the level of entry 5, the same price
                // RefillSpecialItem2 charges. It also hides the kitchen's own refill button.
                InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostSI2[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel)].ToString();
                KitchenManager.instance.refillSpecialItem2.SetActive(false);
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    break;
            }
        //   Pizza City, 
        case (int)City.Pizza:
            {
                    InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                    // Pizza shows the price at entry 2, matching what RefillChocolateTruffle
                    // charges, and hides PizzaKitchenManager's refill button.
                    InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostChoclateTruffle[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)].ToString();
                PizzaKitchenManager.instance.refillSpecialItem2.SetActive(false);
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                  break;  
            }
        //   Maxicon City, 
        case (int)City.Maxicon:
            {
                    InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                    // Maxicon shows refillCostChurros at entry 2, the same price RefillChurros
                    // charges, and hides the Maxicon kitchen's refill button.
                    InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostChurros[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)].ToString();
                MaxiconKitchenManager.instance.refillSpecialItem.SetActive(false);
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            }
        //   Bakery City
        case (int)City.Bakery:
            {
                    InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                    // From Bakery on, the cases set only position, cost text and sound; no kitchen
                    // refill button is hidden.
                    InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostDonuts[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)].ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            }
        //   Sandwich City
        case (int)City.Sandwich:
            {
                    InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                    InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCookies[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)].ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            }
        //   Asian City
        case (int)City.Asian:
            {
                    InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                    // Asian reads its shown price from refillCostCookies at the level of entry 2.
                    InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCookies[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)].ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            }
        //   BBQ City
        case (int)City.BBQ:
            {
                    InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                    // BBQ reads refillCostCookies at the level of entry 0, the entry
                    // UnlockSpecialItems prices BBQ from.
                    InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCookies[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel)].ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            }
        //   Breakfast City
        case (int)City.Breakfast:
            {
                    InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                    // Breakfast uses the level of entry 0, the entry the Breakfast unlock is
                    // priced from.
                    InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostDanishPastry[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel)].ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            }
        //   Waffle City
        case (int)City.Waffle:
            {
                    InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                    // Waffle reads refillCostCupcake and IceCream reads refillCostCakePop, both at
                    // the level of entry 3.
                    InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCupcake[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel)].ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            }
        //   IceCream City
        case (int)City.Icecream:
            {
                    InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                    InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCakePop[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel)].ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            }
        //   BubbleTea
        case (int)City.BubbleTea:
            {
                    InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                    // BubbleTea reads refillBubbleTeaFortuneCookies at the level of entry 5.
                    InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillBubbleTeaFortuneCookies[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel)].ToString();
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            }
        //   Fish and Chips City
        case (int)City.FishAndChips:
            {
                InGameState.instance.refillPopup.transform.localPosition = InGameState.instance.refillPopupPos.localPosition;
                // Fish and Chips reads refillCostCherryTrat at the level of entry 2.
                InGameState.instance.refillButtonGemCostText.text = UpgradeManager.refillCostCherryTrat[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)].ToString();
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                break;
            }


        }
    }

    /// <summary>
    /// Refills the Pizza item to maxCountChoclateTruffle for the price at the level of
    /// productUpgrade entry 2. Unlike the Welcome path, it does nothing while any onboarding is
    /// playing, and it does nothing when the stock is already full.
    /// </summary>
    public void RefillChocolateTruffle()
    {
        //CON--to make sure the item refill count is 0 when player out of stocks
        if (!OnBoarding.instance.onBoardingPlaying && Global.ChocolateTruffleCount < UpgradeManager.maxCountChoclateTruffle)
        {
            //if player dont have enough "gem" to fill "ChoclateTruffle" special item
            if (GameManager.TG < UpgradeManager.refillCostChoclateTruffle[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)])
            {
                // Not-enough handling matches the Welcome refill: pause only in gameplay, show the
                // popup, select the Store tab, set ctaSource from entry 2, then return with
                // nothing charged.
                if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                {
                    Time.timeScale = 0;
                    SoundManager.instance.MuteAllSFXFromList(true);
                }
                MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
                CitySelectionState.instance.storeID = (int)Cities.Store;			// setting up tab to DIAMONDS
                Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName + "_";
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                return;
            }

            //if refill "Special Item 2" is active, disable it
            if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
            {
                // The refill prompt is hidden only when an InGameState is on this GameObject and
                // the prompt is currently active.
                GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
            }
            //set choclateTruffle's special item as max
            Global.ChocolateTruffleCount = UpgradeManager.maxCountChoclateTruffle;

            //while player filling at UI, fill the ChocolateTruffle meter
            if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
            {
                // The meter fill is shown only during gameplay; from menus only the Global count
                // is raised.
                SpecialItem2.instance.Fill();
            }

            //set boolean value "refilledOncechocolateTruffle" true, while player fills the ChocolateTruffle special item
            if (refilledOnceChocolateTruffle == false)
            {
                // The method only sets this flag to true, marking that the item has been refilled
                // at least once.
                refilledOnceChocolateTruffle = true;
            }

            //decrement gem count for player
            GameManager.TG -= (UpgradeManager.refillCostChoclateTruffle[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)]);
            // The sink fields then describe this refill. With a price of 10, for example, TG drops
            // by 10, pcSunk becomes "10" and pcSunkDouble 10.
            Global.sinkType = "refill_special_item";
            Global.gcSunk = "0";
            Global.pcSunk = UpgradeManager.refillCostChoclateTruffle[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)].ToString();
            Global.pcSunkDouble = UpgradeManager.refillCostChoclateTruffle[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)];
            Global.gcSunkDouble = 0;
            Global.upgradeName = "refill_special_item_ChocolateTruffle";
            // The level of entry 2, which picked the price, is reported alongside it.
            Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;


            //Analytics Event for sunk
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

            
            // The running total is raised after the event and before CheckAchievement, so the
            // achievement check includes this refill.
            Global.totalGemsSpent += UpgradeManager.refillCostChoclateTruffle[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)];
            
            // The popup is closed only when an InGameState is on this object, then the dust bin
            // collider is enabled again.
            if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);
            EnableDustBinCollider();
            CheckAchievement();

            //update gem text for player
            MainMenuState.instance.UpdateTreasury();

            // The success sound plays with purchasePitch left as it is.
            SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

            CheckLockedItems();
            // Lock state and upgrade list are rebuilt last, from the refilled count and reduced
            // balance.
            UpdateUpgradeItems();
        }

    }

    /// <summary>
    /// Follows the same flow as RefillChocolateTruffle for Maxicon's Churros, priced from
    /// refillCostChurros at the level of entry 2. It adds one step that enables the kitchen's
    /// churros tray again.
    /// </summary>
    public void RefillChurros()
    {
        //CON--to make sure the item refill count is 0 when player out of stocks
        if (!OnBoarding.instance.onBoardingPlaying && Global.ChurrosCount < UpgradeManager.maxCountChurros)
        {
            //if player dont have enough "gem" to fill "Churros" special item
            if (GameManager.TG < UpgradeManager.refillCostChurros[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)])
            {
                // Here too, when TG is short in gameplay the scene is paused and muted before the
                // popup appears; the return below leaves count and balance unchanged.
                if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                {
                    Time.timeScale = 0;
                    SoundManager.instance.MuteAllSFXFromList(true);
                }
                MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughGems"), true, 0);
                CitySelectionState.instance.storeID = (int)Cities.Store;			// setting up tab to DIAMONDS
                // ctaSource is built from the product name of entry 2 followed by "_".
                Global.ctaSource = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].productName + "_";
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                return;
            }

            //if refill "Special Item 2" is active, disable it
            if (GetComponent<InGameState>() != null && GetComponent<InGameState>().refillSpecialItem2.activeSelf)
            {
                GetComponent<InGameState>().refillSpecialItem2.SetActive(false);
            }
            //set ChurrosCount's special item as max
            Global.ChurrosCount = UpgradeManager.maxCountChurros;

            //while player filling at UI, fill the ChurrosCount meter
            if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
            {
                // The meter fill is shown only during gameplay; from menus only ChurrosCount
                // changes.
                SpecialItem2.instance.Fill();
            }

            //set boolean value "refilledOnceChurros" true, while player fills the ChurrosCount special item
            if (refilledOnceChurros == false)
            {
                // The method only sets this flag to true after a Churros refill.
                refilledOnceChurros = true;
            }

            //decrement gem count for player
            GameManager.TG -= (UpgradeManager.refillCostChurros[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)]);
            
            Global.sinkType = "refill_special_item";
            Global.gcSunk = "0";
            Global.pcSunk = UpgradeManager.refillCostChurros[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)].ToString();
            Global.pcSunkDouble = UpgradeManager.refillCostChurros[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)];
            Global.gcSunkDouble = 0;
            Global.upgradeName = "refill_special_item_Churros";
            // The level of entry 2, which chose the price, is reported with the event.
            Global.itemCurrentUpgradeLevel = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;

            //Analytics Event for sunk
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

            
            Global.totalGemsSpent += UpgradeManager.refillCostChurros[(UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel)];
            
            if (GetComponent<InGameState>() != null) InGameState.instance.refillPopup.SetActive(false);

            // The collider comes back before the tray and the achievement check; none of these
            // steps depend on each other's result.
            EnableDustBinCollider();
            CheckAchievement();

            if (MaxiconKitchenManager.instance != null)
            {
                // The null check lets a refill from the menus run when no MaxiconKitchenManager
                // instance exists. In the kitchen, the tray component is enabled again once the
                // stock is full.
                MaxiconKitchenManager.instance.churrosTray.enabled = true;
            }
            //update gem text for player
            MainMenuState.instance.UpdateTreasury();

            SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

            // The rebuild follows the balance and stock change, as in the other refills.
            CheckLockedItems();
            UpdateUpgradeItems();
        }

    }

    /// <summary>
    /// Re-enables the dust bin collider through the current city's kitchen manager singleton. Each
    /// call is guarded by a null check, so it does nothing when that manager has no instance.
    /// Tapas, Treats, the Fun cities and any cityID without a case also do nothing.
    /// </summary>
    void EnableDustBinCollider()
    {
        switch (Global.cityID)
        {
            //   Welcome City,
            case (int)City.Welcome:
                if (KitchenManager.instance != null)
                {
                    KitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   Pizza City, 
            case (int)City.Pizza:
                if (PizzaKitchenManager.instance != null)
                {
                    PizzaKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   Maxicon City, 
            case (int)City.Maxicon:
                if (MaxiconKitchenManager.instance != null)
                {
                    MaxiconKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   Bakery City
            case (int)City.Bakery:
                if (BakeryKitchenManager.instance != null)
                {
                    BakeryKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   Sandwich City
            case (int)City.Sandwich:
                if (SandwichKitchenManager.instance != null)
                {
                    SandwichKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   Asian City
            case (int)City.Asian:
                if (AsianKitchenManager.instance != null)
                {
                    AsianKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   BBQ City
            case (int)City.BBQ:
                if (BBQKitchenManager.instance != null)
                {
                    BBQKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   Breakfast City
            case (int)City.Breakfast:
                if (BreakfastKitchenManager.instance != null)
                {
                    BreakfastKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   Waffle City
            case (int)City.Waffle:
                if (WaffleKitchenManager.instance != null)
                {
                    WaffleKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   IceCream City
            case (int)City.Icecream:
                if (IcecreamKitchenManager.instance != null)
                {
                    IcecreamKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   BubbleTea City
            case (int)City.BubbleTea:
                if (BubbleTeaKitchenManager.instance != null)
                {
                    BubbleTeaKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   Fish and Chips City
            case (int)City.FishAndChips:
                if (FishAndChipsKitchenManager.instance != null)
                {
                    FishAndChipsKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //   Alpine City
            case (int)City.Alpine:
                if (AlpineKitchenManager.instance != null)
                {
                    AlpineKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            //    Tapas City
            case (int)City.Tapas:
                break;
            //    Treats City
            case (int)City.Treats:
                break;
            //    Fun Tokyo
            case (int)City.FunTokyo:
                break;
            //    Fun SoFun Fair
            case (int)City.FunSoFunFair:
                break;
            //    Fun Thres Dimensions
            case (int)City.FunThresDimensions:
                break;
            //    Fun Shopping Clicks
            case (int)City.FunShoppingClicks:
                break;
            //    Fun Desert Click
            case (int)City.FunDesertClick:
                break;
            //    Fun Christmas Fair
            case (int)City.FunChristmasFair:
                break;
            //    Fun Alpine Fair
            case (int)City.FunAlpineFair:
                break;
            //    Fun Halloween
            case (int)City.FunHalloween:
                break;
            //    Fun Water Wonder
            case (int)City.FunWaterWonder:
                break;
        }
    }
    
    /// <summary>
    /// Counterpart of EnableDustBinCollider, with the same city cases and null checks. It is called
    /// when EnableRefillPopupForSpecialItem2 opens the popup.
    /// </summary>
    void DisableDustBinCollider()
    {
        // Writes the current cityID to the Unity console on every call.
        print(" Global.cityID "+Global.cityID);
        switch (Global.cityID)
        {
            //   Welcome City,
            case (int)City.Welcome:
                if (KitchenManager.instance != null)
                {
                    KitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   Pizza City, 
            case (int)City.Pizza:
                if (PizzaKitchenManager.instance != null)
                {
                    PizzaKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   Maxicon City, 
            case (int)City.Maxicon:
                if (MaxiconKitchenManager.instance != null)
                {
                    MaxiconKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   Bakery City
            case (int)City.Bakery:
                if (BakeryKitchenManager.instance != null)
                {
                    BakeryKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   Sandwich City
            case (int)City.Sandwich:
                if (SandwichKitchenManager.instance != null)
                {
                    SandwichKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   Asian City
            case (int)City.Asian:
                if (AsianKitchenManager.instance != null)
                {
                    AsianKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   BBQ City
            case (int)City.BBQ:
                if (BBQKitchenManager.instance != null)
                {
                    BBQKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   Breakfast City
            case (int)City.Breakfast:
                if (BreakfastKitchenManager.instance != null)
                {
                    BreakfastKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   Waffle City
            case (int)City.Waffle:
                if (WaffleKitchenManager.instance != null)
                {
                    WaffleKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   IceCream City
            case (int)City.Icecream:
                if (IcecreamKitchenManager.instance != null)
                {
                    IcecreamKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   Bubble Tea City
            case (int)City.BubbleTea:
                if (BubbleTeaKitchenManager.instance != null)
                {
                    BubbleTeaKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   Fish and Chips City
            case (int)City.FishAndChips:
                if (FishAndChipsKitchenManager.instance != null)
                {
                    FishAndChipsKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //   Alpine City
            case (int)City.Alpine:
                if (AlpineKitchenManager.instance != null)
                {
                    AlpineKitchenManager.instance.DisableDustBinCollider();
                }
                break;
            //    Tapas City
            case (int)City.Tapas:
                break;
            //    Treats City
            case (int)City.Treats:
                break;
            //    Fun Tokyo
            case (int)City.FunTokyo:
                break;
            //    Fun SoFun Fair
            case (int)City.FunSoFunFair:
                break;
            //    Fun Thres Dimensions
            case (int)City.FunThresDimensions:
                break;
            //    Fun Shopping Clicks
            case (int)City.FunShoppingClicks:
                break;
            //    Fun Desert Click
            case (int)City.FunDesertClick:
                break;
            //    Fun Christmas Fair
            case (int)City.FunChristmasFair:
                break;
            //    Fun Alpine Fair
            case (int)City.FunAlpineFair:
                break;
            //    Fun Halloween
            case (int)City.FunHalloween:
                break;
            //    Fun Water Wonder
            case (int)City.FunWaterWonder:
                break;
        }
    }
}
