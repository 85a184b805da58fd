// Constants rather than an enum: the code compares them with the int Global.cityID and uses them
// as case labels of a switch on it.
public static class CityID
{
    public const int KOB = 0;
    public const int GRILLSVILLE = 1;
    public const int MAXICON = 2;
    public const int MOONSHINER = 3;
    public const int FRIDAYS = 4;
    public const int ASIAN = 5;
    public const int BBQ = 6;
    public const int BREAKFAST = 7;
    public const int MGB = 8;
    public const int ICECREAM = 9;
    public const int BUBBLETEA = 10;
    public const int HOMEMADESWEETS = 11;
    public const int ALPINEDINER = 12;
    public const int TAPASCITY = 13;
    public const int DONUTCITE = 14;
}
