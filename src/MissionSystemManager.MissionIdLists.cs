/*
 * Restores saved unlock and claim flags into the static mission sets, and keeps one static,
 * ordered array of mission enum values for each mission group. The loader steps an index through a
 * switch. Each case walks one mission set and reads two boolean keys per entry through
 * PlayerPrefsX, with false as the fallback. Everything here is static on the partial
 * MonoBehaviour, so one copy of this state is shared by every instance for the whole run. Groups
 * 15 to 24 get one-element arrays that hold only their enum's zero value.
 */
using UnityEngine;
public partial class MissionSystemManager:MonoBehaviour
{

 /// <summary>
 /// Overwrites isUnlocked and isClaimed on each entry of the mission sets it visits, using saved
 /// booleans, and returns nothing. Because the method is static, the missionSet arrays it reads are
 /// static fields, so the restored flags are seen by every MissionSystemManager. Each array must
 /// already be assigned before the call, since the loops read its Length and a null array would
 /// throw.
 /// </summary>
 public  static  void SetDataForMissionsOnSelectingDeviceData()
 {
  
    // These two messages only go to the Unity console on each call and do not change the loaded
    // data.
    Debug.Log("setdataformissionon selecting device(mobile)");
    Debug.Log("Progress Bar riverted????");

  // The index runs from 0 to 13, and case j loads missionSet(j+1); for example, j = 4 reaches case
  // 4 and fills missionSet5. The switch inside the loop only picks which set the current pass
  // handles.
  for(int j=0;j<14;j++) {
   // Each case is independent and ends with break, so one pass of the outer loop loads exactly one
   // set.
   switch (j)
   {
    case 0:
     // A zero-length set skips its loop, so no keys are read for it.
     for (int i = 0; i < missionSet1.Length; i++)
     {
      // A key is the fixed prefix, then the set number, then the entry index as text, so entry 2
      // of set 1 reads MissionIsUnlocked12. A key that was never saved gives the default false, so
      // a mission with no stored data comes back locked. The spelling here must match whatever
      // wrote the value, or the saved flag is not found.
      missionSet1[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked1" + i, false);
      // Claimed state is read on its own key, separate from unlocked state, so the two flags are
      // restored independently and nothing here forces a claimed mission to also be unlocked.
      missionSet1[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed1" + i, false);
     }
     break;

    // Same pattern for the second set, so entry 5 reads MissionIsUnlocked25 and
    // MissionIsClaimed25.
    case 1:
     for (int i = 0; i < missionSet2.Length; i++)
     {
      missionSet2[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked2" + i, false);
      missionSet2[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed2" + i, false);
     }
     break;
    // Third set, with keys built from the number 3 and the entry index.
    case 2:
     for (int i = 0; i < missionSet3.Length; i++)
     {
      missionSet3[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked3" + i, false);
      missionSet3[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed3" + i, false);
     }
     break; 
     
    // Fourth set; entry 0 reads MissionIsUnlocked40.
    case 3:
     for (int i = 0; i < missionSet4.Length; i++)
     {
      missionSet4[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked4" + i, false);
      missionSet4[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed4" + i, false);
     }
     break;
     
    // Fifth set, loaded the same way with the number 5 in its keys.
    case 4:
     for (int i = 0; i < missionSet5.Length; i++)
     {
      missionSet5[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked5" + i, false);
      missionSet5[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed5" + i, false);
     }
     break;
     
    // Sixth set; its keys carry the number 6 before the index.
    case 5:
     for (int i = 0; i < missionSet6.Length; i++)
     {
      missionSet6[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked6" + i, false);
      missionSet6[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed6" + i, false);
     }
     break; 
   
    // Seventh set, following the shared prefix, set number and index layout.
    case 6:
     for (int i = 0; i < missionSet7.Length; i++)
     {
      missionSet7[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked7" + i, false);
      missionSet7[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed7" + i, false);
     }
     break; 
     
    // Eighth set; entry 1 reads MissionIsClaimed81.
    case 7:
     for (int i = 0; i < missionSet8.Length; i++)
     {
      missionSet8[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked8" + i, false);
      missionSet8[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed8" + i, false);
     }
     break;  
    
    // Ninth set, read the same way with the number 9.
    case 8:
     for (int i = 0; i < missionSet9.Length; i++)
     {
      missionSet9[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked9" + i, false);
      missionSet9[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed9" + i, false);
     }
     break;
     

    // Case 9 handles missionSet10. Its keys carry the two digits 10, so entry 4 reads
    // MissionIsUnlocked104.
    case 9:
     for (int i = 0; i < missionSet10.Length; i++)
     {
      // Unlike the other cases, this set's entries are read only while isMissionLoaded is false.
      // When it is true, the loop still runs over every index but leaves each entry's current
      // flags as they are.
      if(!isMissionLoaded)
      {
       missionSet10[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked10" + i, false);
       missionSet10[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed10" + i, false);
      }
     }
     break;
    

    // Case 10 handles missionSet11, which uses a different key layout from its neighbours.
    case 10:
     for (int i = 0; i < missionSet11.Length; i++)
     {
      // Here the underscore comes before the set number, so entry 3 reads MissionIsUnlocked_113
      // and MissionIsClaimed_113. Data saved under MissionIsUnlocked113 would not be picked up by
      // this line.
      missionSet11[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked_11" + i, false);
      missionSet11[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed_11" + i, false);
     }
     break;
     
     // Twelfth set, back to the plain layout; entry 0 reads MissionIsUnlocked120.
     case 11:
     for (int i = 0; i < missionSet12.Length; i++)
     {
      missionSet12[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked12" + i, false);
      missionSet12[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed12" + i, false);
     }
     break;
     
     // Thirteenth set, plain layout with the number 13 before the index.
     case 12:
     for (int i = 0; i < missionSet13.Length; i++)
     {
      missionSet13[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked13" + i, false);
      missionSet13[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed13" + i, false);
     }
     break;
     
     
     // Case 13 handles missionSet14, the last value the outer index reaches.
     case 13:
     for (int i = 0; i < missionSet14.Length; i++)
     {
      // The underscore sits after the set number here, so entry 3 reads MissionIsUnlocked14_3.
      // This keeps the set number and the index visibly apart in the key.
      missionSet14[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked14_" + i, false);
      missionSet14[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed14_" + i, false);
     }
     break;
     
      case 14:
     for (int i = 0; i < missionSet15.Length; i++)
     {
      missionSet15[i].isUnlocked = PlayerPrefsX.GetBool("MissionIsUnlocked15" + i, false);
      missionSet15[i].isClaimed = PlayerPrefsX.GetBool("MissionIsClaimed15" + i, false);
     }
     break;
   }

  }
 }
 
 /// <summary>
 /// Ordered mission identifiers for the first group, 18 entries, built once when the class is
 /// initialized. As a public static field, every instance shares this one array, and any code can
 /// read, change or replace it. Moving an entry changes which mission sits at each position.
 /// </summary>
 public static  Mission1Ids[] missIDs=new Mission1Ids[]{Mission1Ids.serve50RedSaucePastas,
  Mission1Ids.serve50WhiteSaucePastas,
  Mission1Ids.goToStoreFreeSectionAndEarnFreeCoins,
  Mission1Ids.fullyUpgradeRedSaucePan,
  Mission1Ids.fullyUpgradeWhiteSaucePan,
  Mission1Ids.upgradeRedPastaSaucePanAtleastOnce,
  Mission1Ids.upgradeWhitePastaSaucePanAtleastOnce,
  Mission1Ids.serve40CupsOfCoffee,
  Mission1Ids.upgradeCoffeeAtleastOnce,
  Mission1Ids.fullyUpgradeTheOven,
  Mission1Ids.fullyUpgradeGarlicBread,
  Mission1Ids.serve2CupsOfCoffeeIn3Seconds ,
  Mission1Ids.serve3CupsOfCoffeeIn5Seconds,
  Mission1Ids.upgradePlatesAtleastOnce,
  Mission1Ids.burnRedPastaSauceAtleastOnce,
  Mission1Ids.upgradeAllKitchenAppliancesAtleastOnce,
  Mission1Ids.fullyUpgradeAllPastaPlates,
  Mission1Ids.placePastasOnAllthePlateAtOnce
   
 }; 
 
 /// <summary>
 /// Second group's identifiers, 20 entries of type Mission2Ids. Each group has its own enum type,
 /// so a value from one group cannot be placed in another group's array.
 /// </summary>
 public static  Mission2Ids[] miss2IDs=new Mission2Ids[]{Mission2Ids.upgradeIcedTeaDispensertolevel1,
  Mission2Ids.purchaseAnExtraspaceOnTheTabletop,
  Mission2Ids.serve2Pizzasin10seconds,
  Mission2Ids.upgradeEveryApplianceToLevel1,
  Mission2Ids.upgradeRoundPizzaBaseToLevel1,
  Mission2Ids.serve2LemonIcedTeasIn7Seconds,
  Mission2Ids.serve140LemonIcedTeas,
  Mission2Ids.purchase3IngredientUpgrades,
  Mission2Ids.purchaseAnUpgradeWorthAtLeast4000Coins,
  Mission2Ids.purchase10IngredientUpgrades,
  Mission2Ids.upgradeyourDeepFryerToLevel3 ,
  Mission2Ids.purchaseAnUpgradeThatOnlyIncreasesTippingTime,
  Mission2Ids.purchaseAllTheSpacesOnTheTableTop,
  Mission2Ids.fillTheTabletopWithDifferentDishes,
  Mission2Ids.serve5ChickenWingsIn8Seconds,
  Mission2Ids.upgradeLemonIcedTeaToLevel3,
  Mission2Ids.serve400ChickenWings,
  Mission2Ids.treatEveryInterestingCustomerWithATruffleInALevel,
  Mission2Ids.serve4PizzasIn5Seconds,
  Mission2Ids.upgradeEveryTipIncreasingItemToLevel2
  
 };

 
 /// <summary>
 /// Third group, the longest of the early lists at 24 entries; its order sets each mission's
 /// position in this array.
 /// </summary>
 public static  Mission3Ids[] miss3IDs=new Mission3Ids[] {Mission3Ids.collectTipFromEveryCustomer,
  Mission3Ids.upgradeSmoothieDispenserToLevel1,
  Mission3Ids.upgradeQuesadillaPanToLevel1,
  Mission3Ids.purchaseAnExtraTableTopSpace,
  Mission3Ids.serve2QuesadillasIn4Seconds,
  Mission3Ids.upgradeChickenSteakPanToLevel1,
  Mission3Ids.dontLeaveAnyDishOrIngredientBehindAtEndOfLevel,
  Mission3Ids.serve2SmoothiesIn7Seconds,
  Mission3Ids.upgradeChickenSteakAndQuesadillaToLevel1,
  Mission3Ids.collectMoneyOf4PeopleFromLeftToRight,
  Mission3Ids.upgradeStrawberrySmoothieToLevel1,
  Mission3Ids.serve4QuesadillasIn10Seconds,
  Mission3Ids.fillTheTabletopWithDifferentDishes,
  Mission3Ids.upgradePlatesToLevel1,
  Mission3Ids.serve4ChimichangaIn6Seconds,
  Mission3Ids.serve500Customers,
  Mission3Ids.upgradeEveryIngredientToLevel1,
  Mission3Ids.serve10Churros,
    Mission3Ids.makeEverySingleDish,
    Mission3Ids.purchase7UpgradesThatIncreasesTips,
    Mission3Ids.upgradeCornGrillToLevel2,
    Mission3Ids.serve100CornDishes,
    Mission3Ids.upgradeEveryExteriorItemToLevel1,
    Mission3Ids.serve1000MainDishes

  };
 
 /// <summary>
 /// Fourth group's 19 identifiers. The leading commas are layout only and add no empty slots.
 /// </summary>
 public static  Mission4Ids[] miss4IDs=new Mission4Ids[] {Mission4Ids.UpgradeEveryApplianceToLevel1
   ,Mission4Ids.Serve2CakesIn5Seconds
   ,Mission4Ids.UpgradeYourHotChocolateDispenserToLevel2
   ,Mission4Ids.Serve2GlassesOfHotChocolateIn5seconds
   ,Mission4Ids.DontMakeASingleCustomerSadThroughOutTheLevel
   ,Mission4Ids.UpgradeGreenButterCreamToLevel1
   ,Mission4Ids.Serve4KidsInaRow
   ,Mission4Ids.DontLeaveaSingleDishOrIngredientBehindAtTheEndOfaLevel
   ,Mission4Ids.Serve100Waffles
   ,Mission4Ids.Make200Cakes
   ,Mission4Ids.KeepASpotOnTheWaffleServingTableOccupiedForAsLongAsPossible
   ,Mission4Ids.CollectTheMoneyOf4CustomersAtOnceFromRightToLeft
   ,Mission4Ids.Serve4CakesIn8Seconds
   ,Mission4Ids.UpgradeBothCakeMouldsToLevel1
   ,Mission4Ids.RepeatALevelRightAfterPlayingIt
   ,Mission4Ids.FillTheTabletopWithDifferentCakes
   ,Mission4Ids.UpgradeYourIngredients7Times
   ,Mission4Ids.UpgradeEveryExteriorItemToLevel1
   ,Mission4Ids.Serve150CakesWithCherryOnIt
  };
 
 /// <summary>
 /// Fifth group, 20 entries, also written with leading commas.
 /// </summary>
 public static  Mission5Ids[] miss5IDs=new Mission5Ids[]{Mission5Ids.IncreaseYourUsableTabletopSpace
   ,Mission5Ids.DontLeaveTheGrillForMoreThan5SecondsThroughoutALevel
   ,Mission5Ids.Serve100Sandwich
   ,Mission5Ids.UpgradeYourGrillOnce
   ,Mission5Ids.Serve5Kids
   ,Mission5Ids.UpgradeEveryApplianceToLevel1
   ,Mission5Ids.UpgradeBeanBags
   ,Mission5Ids.MakeAnSandwichWithAllOfThePossibleIngredients
   ,Mission5Ids.ImproveTheQualityOfYourOnion
   ,Mission5Ids.Server350SandwichesWithCheese
   ,Mission5Ids.DontLeaveASingleCustomerSadDuringALevel
   ,Mission5Ids.CollectTheMoneyOf4CustomersIn1Second
   ,Mission5Ids.Serve20Cookies
   ,Mission5Ids.UpgradeEveryApplianceToLevel2
   ,Mission5Ids.Serve500Cola
   ,Mission5Ids.FillTheWholeTabletopWithDifferentDishes
   ,Mission5Ids.UpgradeTheChessBoard
   ,Mission5Ids.Serve4SandwichIn3Seconds
   ,Mission5Ids.Serve4Clientsin3Seconds
   ,Mission5Ids.Buy10ExteriorUpgrades
  };
 
 /// <summary>
 /// Sixth group, 19 entries of Mission6Ids in a fixed order.
 /// </summary>
 public static  Mission6Ids[] miss6IDs=new Mission6Ids[]{Mission6Ids.PurchaseAnExtraSpaceOnTheTabletop,
    Mission6Ids.Serve3TeaCupsIn8Seconds,
    Mission6Ids.ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel,
    Mission6Ids.Upgrade3Ingridients,
    Mission6Ids.BuyYourFoodTruckAMahjong,
    Mission6Ids.Serve5TofuIn7Seconds,
    Mission6Ids.UpgradeAsianPuddingToLevel3,
    Mission6Ids.ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow,
    Mission6Ids.Serve2PuddingsIn2Seconds,
    Mission6Ids.MakeEverySingleDish,
    Mission6Ids.MakeYourFoodTruckmoreEntertaining,
    Mission6Ids.Serve50Fishes, 
    Mission6Ids.FillTheWholeTabletopWithDifferentDishes,
    Mission6Ids.FillAnyOfTheUpgradesBarsInStatisticsWindowFull,
    Mission6Ids.Fill9PansWithFoodAtOnce,
    Mission6Ids.Serve1000Dishes,
    Mission6Ids.Serve30PiecesOfPudding,
    Mission6Ids.Serve1000BowlsOfSoyGravy,
    Mission6Ids.Purchase15ExteriorUpgrades
  };
 
 /// <summary>
 /// Seventh group, 20 entries. The members ending in Twice and the Fully ones come after their
 /// AtLeastOnce counterparts in this order.
 /// </summary>
 public static  Mission7Ids[] miss7IDs=new Mission7Ids[]{Mission7Ids.DontLoseASingleCustomerInAlevel,
    Mission7Ids.CollectTipFromEachCustomerInALevel,
    Mission7Ids.Serve25DishesWithPorkChop,
    Mission7Ids.UpgradeYourGrillToLevel1,
    Mission7Ids.UpgradeEveryItemInYourKitchenAtLeastOnce,
    Mission7Ids.UpgradeAny3DifferentIngredientsAtleastOnce,
    Mission7Ids.Serve2PortionsOfPorkChopsAndGrilledZucchiniIn10Seconds,
    Mission7Ids.UpgradeEveryItemInYourExteriorAtleastOnce,
    Mission7Ids.Serve100DishesWithPorkChop,
    Mission7Ids.UpgradeYourDartboardToLevel2 ,
    Mission7Ids.UpgradeYourRootBeerDispenserToLevel3,
    Mission7Ids.Serve3RootBeersIn6Seconds,
    Mission7Ids.DontLoseAnyCustomersFor5LevelsInARow,
    Mission7Ids.Serve500DishesWithPorkChop,
    Mission7Ids.UpgradeEveryItemInYourKitchenUpgradesTwice, 
    Mission7Ids.UpgradeEveryItemInYourExteriorUpgradesTwice,
    Mission7Ids.Serve3CornDogsIn6Seconds,
    Mission7Ids.Serve3MacnCheeseIn6Seconds,
    Mission7Ids.FullyUpgradeAllKitchenItems,
    Mission7Ids.FullyUpgradeAllExteriorItems
       
  };
 
 /// <summary>
 /// Eighth group, 23 entries, so code indexing into this list must allow positions 0 to 22.
 /// </summary>
 public static  Mission8Ids[] miss8IDs=new Mission8Ids[]{Mission8Ids.Serve4WomenInARow,
    Mission8Ids.Serve2CustomerIn1Sec,
    Mission8Ids.DontLoseASingleCustomerDuringALevel,
    Mission8Ids.UpgradeYourEggPanAtleastOnce,
    Mission8Ids.PurchaseAnExtraTabletopSpace,
    Mission8Ids.UpgradeYourJuicMixerAtleastOnce,
    Mission8Ids.Serve2EggIn3Seconds,
    Mission8Ids.UpgradeYourBaconFryPanAtleastOnce,
    Mission8Ids.Serve2PancakesIn7Seconds,
    Mission8Ids.Serve2GlassesOfJuiceIn2Seconds,
    Mission8Ids.DontLeaveTheEggPanEmptyForMoreThan6SecondsThroughoutLevel,
    Mission8Ids.KeepSausageOnTheFoodWarmerForExactly5Seconds,
    Mission8Ids.UpgradeYourSausagePanAtleastOnce,
    Mission8Ids.DontLeaveASingleCustomerSadDuringALevel,
    Mission8Ids.UpgradePlatesToAtleastOnce,
    Mission8Ids.FillTheWholeTabletopWithDifferentDishes,
    Mission8Ids.Upgrade5Ingredients,
    Mission8Ids.PurchaseAnUpgradeThatIncreasesTips,
    Mission8Ids.Serve4SausagesIn6Seconds,
    Mission8Ids.Serve100Pancakes,
    Mission8Ids.UseUpto1000Ingredients , 
    Mission8Ids.Purchase15ExteriorUpgrades ,
    Mission8Ids.CollectCoinsFrom5CustomersUnder5Seconds
      
  };
 
 /// <summary>
 /// Ninth group, 19 entries. Make500Waffles comes before Make1000Waffles here.
 /// </summary>
 public static  Mission9Ids[] miss9IDs=new Mission9Ids[]{Mission9Ids.UpgradeChocolateOrStrawberryOrBlueBerryOnce,
    Mission9Ids.Make150IceCreamDishes,
    Mission9Ids.CompleteLevel10Using1TabelTop,
    Mission9Ids.UpgradeAllExteriorOnce,
    Mission9Ids.UnlockAllTableTops,
    Mission9Ids.Serve3WafflesIn3Seconds,
    Mission9Ids.BuyUpgradeThatIncreasesTips,
    Mission9Ids.FullyUpgradeWaffles,
    Mission9Ids.Serve50VanillaMilkshakes,
    Mission9Ids.Serve3RedVelvetHotChocolateIn3Seconds,
    Mission9Ids.Make3WafflesIn7Seconds,
    Mission9Ids.FullyUpgradeDomePlates,
    Mission9Ids.FillAllDomePlatesWithWaffles,
    Mission9Ids.FullyUpgradeStrawberryBlueberryAndChocolateSyrups,
    Mission9Ids.Serve50Cupcakes,
    Mission9Ids.Make500Waffles,
    Mission9Ids.Make1000Waffles,
    Mission9Ids.FullyUpgradeIngredientsAndAppliances,
    Mission9Ids.FullyUpgradeAllExteriorItems
       
  };
 
 /// <summary>
 /// Tenth group, 24 entries, ending with the two Complete members for kitchen and exterior
 /// upgrades.
 /// </summary>
 public static  Mission10Ids[] miss10IDs=new Mission10Ids[]{Mission10Ids.ServeYourFirstCandyFlossIceCream,
    Mission10Ids.UpgradeYourIceCreamMachineAtleastOnce,
    Mission10Ids.Serve10Balloons,
    Mission10Ids.UpgradeYourCandyFlossMakerAtleastOnce,
    Mission10Ids.DumpOneBallonInTheRecycleBin,
    Mission10Ids.UpgradeAllIceCreamFlavoursAtleastOnce,
    Mission10Ids.Serve50CandyFlossIceCreams,
    Mission10Ids.ServeAllYourFlavoursOfIceCreamIn10Seconds,
    Mission10Ids.FullyUpgradeYourIceCreamMachine,
    Mission10Ids.FullyUpgradeYourCandyFlossMaker,
    Mission10Ids.UpgradeEveryExteriorItemAtleastOnce,
    Mission10Ids.Serve250IceCreams,
    Mission10Ids.FullyUpgradeAllIceCreamFlavours,
    Mission10Ids.UpgradeAllBalloonsOnce,
    Mission10Ids.FullyUpgradeAllExteriorItemsForTips,
    Mission10Ids.Serve99Balloons,
    Mission10Ids.Serve500IceCreams,
    Mission10Ids.FullyUpgradeAllBalloons,
    Mission10Ids.FullyUpgradeHeliumTank,
    Mission10Ids.UpgradeYourExteriorForAdditionalCustomers,
    Mission10Ids.Serve3BalloonsIn15Sec,
    Mission10Ids.Serve50Cupcakes,
    Mission10Ids.CompleteAllKitchenUpgrades,
    Mission10Ids.CompleteAllExteriorUpgrades
      
  };
 
 /// <summary>
 /// Eleventh group's 20 identifiers, written on one line. The order is the listed order, from
 /// UpgradeAnyFruitsAtleastOnce at position 0 to CompleteAllExteriorUpgrades at position 19.
 /// </summary>
 public static  Mission11Ids[] miss11IDs=new Mission11Ids[]{Mission11Ids.UpgradeAnyFruitsAtleastOnce,Mission11Ids.UseBobaSteamerToMake3PortionsOfBobaPearlsWithoutReleasingYourFinger,Mission11Ids.UpgradeYourTabletop,Mission11Ids.UpgradeYourBobaSteamer,Mission11Ids.Serve3BubbleTeasOfAnyFlavourIn5Seconds,Mission11Ids.UpgradeTheBlender,Mission11Ids.Serve250BubbleTeasOfAnyFlavour,Mission11Ids.UpgradePretzelOven,Mission11Ids.UpgradeAllFruits,Mission11Ids.UpgradeEveryExteriorAtleastOnce,Mission11Ids.FullyUpgradeWhippedCream,Mission11Ids.FullyUpgradeFruitGarnish,Mission11Ids.FullyUpgradeBlender,Mission11Ids.FullyUpgradeAllFruits,Mission11Ids.FullyUpgradePretzelOven,Mission11Ids.Serve500BubbleTeas,Mission11Ids.FullyUpgradePretzels,Mission11Ids.Serve50FortuneCookies,Mission11Ids.CompleteAllKitchenUpgrades,Mission11Ids.CompleteAllExteriorUpgrades};

 /// <summary>
 /// Twelfth group, 20 entries on one line. CompleteAllKitchenUpgrades sits at position 18 and
 /// CompleteAllExteriorUpgrades at 19.
 /// </summary>
 public static  Mission12Ids[] miss12IDs=new Mission12Ids[]{Mission12Ids.UpgradeSkilletPanOnce,Mission12Ids.UpgradeyourTableTopOnce,Mission12Ids.Serve50cod,Mission12Ids.UpgradeYourBeerBatterOnce,Mission12Ids.GetYourCustomersToBeMoreGenerousWithTips,Mission12Ids.UpgradeAllSaucesOnce,Mission12Ids.UpgradeAllItemsThatIncreaseCustomerWaitingtimeOnce,Mission12Ids.Serve250Cods,Mission12Ids.FullyUpgradeYourCiderDispenser,Mission12Ids.UnlockAllTableTopPlaces,Mission12Ids.Serve150Crumpets,Mission12Ids.Serve3CodIn5Seconds,Mission12Ids.Get3AdditionalCustomers,Mission12Ids.FullyUpgradeAllSauces,Mission12Ids.FullyUpgradeYourCrumpetPan,Mission12Ids.Serve500Cod,Mission12Ids.FullyUpgradeSkilletPan,Mission12Ids.Serve50CherryBakewellTart,Mission12Ids.CompleteAllKitchenUpgrades,Mission12Ids.CompleteAllExteriorUpgrades};

 /// <summary>
 /// Thirteenth group, 19 entries, running from Serve50PortionsOfPotatoSkins at position 0 to
 /// CompleteAllLevelsWith3Stars at position 18.
 /// </summary>
 public static Mission13Ids[] miss13IDs=new Mission13Ids[]{Mission13Ids.Serve50PortionsOfPotatoSkins,Mission13Ids.UpgradeYourSausagePanOnce,Mission13Ids.UpgradeYourOvenOnce,Mission13Ids.UpgradeYourTableTop,Mission13Ids.UpgradeYourRostiPanOnce,Mission13Ids.UpgradeEveryExteriorItemAtleastOnce,Mission13Ids.DontLoseAnyCustomers5LevelsInARow,Mission13Ids.FullyUpgradeTheFollowingItemsDartsGateBannerPinataDeckChairs,Mission13Ids.GetTipsFromeVeryCustomerInOneLevel,Mission13Ids.FullyUpgradeTheOven,Mission13Ids.Serve3PotatoSkinsIn5Seconds,Mission13Ids.FullyUpgradeTheSausagePan,Mission13Ids.FullyUpgradeTheRostiPan,Mission13Ids.CompleteTheFirst20levelsWith3Stars,Mission13Ids.Serve50BlackForestCake,Mission13Ids.Complete4CustomerOrdersIn7Seconds,Mission13Ids.FullyUpgradeAllExteriorItems,Mission13Ids.FullyUpgradeAllKitchenAndIngredientItems,Mission13Ids.CompleteAllLevelsWith3Stars};

 /// <summary>
 /// Fourteenth group, 20 entries. Unlike groups 11 and 12, CompleteAllExteriorUpgrades comes before
 /// CompleteAllKitchenUpgrades, at positions 17 and 18.
 /// </summary>
 public static Mission14Ids[] miss14IDs=new Mission14Ids[]{Mission14Ids.UpgradeCalamariPanOnce,Mission14Ids.UpgradeCucumberFrescaDispenserOnce,Mission14Ids.UpgradeMarinatedOliveOnce,Mission14Ids.Serve50CucumberFresca,Mission14Ids.DontLooseAnyCustomerFor3LevelsInARow,Mission14Ids.UpgradeEveryItemInKitchenAtleastOnce,Mission14Ids.UpgradePatataBravasTwice,Mission14Ids.DontLooseAnyCustomerFor6LevelsInARow,Mission14Ids.UpgradePineappleFrecsaDispenserTwice,Mission14Ids.GetTipsFromEveryCustomerInALevel,Mission14Ids.FullyUpgradeTamarindFrescaDispenser,Mission14Ids.Serve3CroquetteWithBachamelSauceIn5Secs,Mission14Ids.Complete4CustomerOrderIn8Secs,Mission14Ids.FullyUpgradeMarinatedOlives,Mission14Ids.FullyUpgradeLemonSlice,Mission14Ids.FullyUpgradeChilliAioli,Mission14Ids.CompleteFirst20LevelsWith3Stars,Mission14Ids.CompleteAllExteriorUpgrades,Mission14Ids.CompleteAllKitchenUpgrades,Mission14Ids.CompleteAllLevelsWith3Stars};

 /// <summary>
 /// Holds one slot, which C# fills with the enum's default zero value because no initializer lists
 /// members. That value need not match a named member of Mission15Ids.
 /// </summary>
 public static Mission15Ids[] miss15IDs=new Mission15Ids[1];

 /// <summary>
 /// One default-filled slot of type Mission16Ids, with the same zero-value rule as the group above.
 /// </summary>
 public static Mission16Ids[] miss16IDs=new Mission16Ids[1];

 /// <summary>
 /// Group 17 likewise holds a single zero-valued Mission17Ids.
 /// </summary>
 public static Mission17Ids[] miss17IDs=new Mission17Ids[1];

 /// <summary>
 /// Single default-valued slot for group 18.
 /// </summary>
 public static Mission18Ids[] miss18IDs=new Mission18Ids[1];

 /// <summary>
 /// Group 19 holds one zero value of its own enum type.
 /// </summary>
 public static Mission19Ids[] miss19IDs=new Mission19Ids[1];

 /// <summary>
 /// One-element array for group 20, with its only slot at default.
 /// </summary>
 public static Mission20Ids[] miss20IDs=new Mission20Ids[1];

 /// <summary>
 /// Group 21, a single Mission21Ids slot left at its zero value.
 /// </summary>
 public static Mission21Ids[] miss21IDs=new Mission21Ids[1];

 /// <summary>
 /// Group 22 keeps one default entry, so its Length is 1, not 0.
 /// </summary>
 public static Mission22Ids[] miss22IDs=new Mission22Ids[1];

 /// <summary>
 /// Group 23, one zero-valued slot of its own enum type.
 /// </summary>
 public static Mission23Ids[] miss23IDs=new Mission23Ids[1];

 /// <summary>
 /// Last of the one-element arrays. Because each group uses a separate enum type, each array can
 /// hold only its own group's values.
 /// </summary>
 public static Mission24Ids[] miss24IDs=new Mission24Ids[1];
}
