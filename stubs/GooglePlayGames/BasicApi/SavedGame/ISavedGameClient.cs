// Stand-in for GooglePlayGames.BasicApi.SavedGame.ISavedGameClient (Google Play Games plugin for Unity).
using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Declares only part of the plugin's interface; the plugin's version also has
    /// OpenWithManualConflictResolution.
    /// </summary>
    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(string filename, DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void ReadBinaryData(ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback);

        void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
            bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);

        void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void FetchAllSavedGames(DataSource source,
            Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        void Delete(ISavedGameMetadata metadata);
    }
}
