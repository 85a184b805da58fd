// Stand-in for GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata (Google Play Games plugin for Unity).
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameMetadata
    {
        string Filename { get; }
        DateTime LastModifiedTimestamp { get; }
    }
}
