// Stand-in for GooglePlayGames.BasicApi.DataSource (Google Play Games plugin for Unity).
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork = 1,
    }
}
