// The values are the special dishes' slots in the city's productUpgrade table.
public enum SpecialItemType
{
    BruschettaDipItem_1 = 2,
    BruschettaDipItem_2 = 3,
    BruschettaDipItem_3 = 4,
    BruschettaDipItem_4 = 5
}
