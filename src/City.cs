// Global.cityID of each city.
public enum City
{
    /// <summary>
    /// There are 24 members, numbered 0 to 23 in the order declared, the same count as the rows of
    /// CitySelectionState's daily bonus tables.
    /// </summary>
    Welcome,
    Pizza,
    Maxicon,
    Bakery,
    Sandwich,
    Asian,
    BBQ,
    Breakfast,
    Waffle,
    Icecream,
    BubbleTea,
    FishAndChips,
    Alpine,
    Tapas,
    Treats,
    FunTokyo,
    FunSoFunFair,
    FunThresDimensions,
    FunShoppingClicks,
    FunDesertClick,
    FunChristmasFair,
    FunAlpineFair,
    FunHalloween,
    FunWaterWonder
}
