// Stand-in for GooglePlayGames.PlayGamesClientConfiguration (Google Play Games plugin for Unity): the client settings and their Builder.
namespace GooglePlayGames
{
    public struct PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration = new Builder().Build();

        readonly bool enableSavedGames;

        PlayGamesClientConfiguration(Builder builder)
        {
            enableSavedGames = builder.HasEnableSaveGames();
        }

        public bool EnableSavedGames
        {
            get { return enableSavedGames; }
        }

        /// <summary>
        /// Only EnableSavedGames is offered; the plugin's Builder also has options such as
        /// RequestEmail.
        /// </summary>
        public class Builder
        {
            bool enableSaveGames;

            public Builder EnableSavedGames()
            {
                enableSaveGames = true;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration(this);
            }

            internal bool HasEnableSaveGames()
            {
                return enableSaveGames;
            }
        }
    }
}
