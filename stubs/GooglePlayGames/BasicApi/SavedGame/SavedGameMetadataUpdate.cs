// Stand-in for GooglePlayGames.BasicApi.SavedGame.SavedGameMetadataUpdate and its Builder (Google Play Games plugin for Unity).
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public struct SavedGameMetadataUpdate
    {
        readonly bool descriptionUpdated;
        readonly string newDescription;
        readonly bool coverImageUpdated;
        readonly byte[] newPngCoverImage;
        readonly TimeSpan? newPlayedTime;

        SavedGameMetadataUpdate(Builder builder)
        {
            descriptionUpdated = builder.descriptionUpdated;
            newDescription = builder.newDescription;
            coverImageUpdated = builder.coverImageUpdated;
            newPngCoverImage = builder.newPngCoverImage;
            newPlayedTime = builder.newPlayedTime;
        }

        public bool IsDescriptionUpdated { get { return descriptionUpdated; } }
        public string UpdatedDescription { get { return newDescription; } }
        public bool IsCoverImageUpdated { get { return coverImageUpdated; } }
        public byte[] UpdatedPngCoverImage { get { return newPngCoverImage; } }
        public bool IsPlayedTimeUpdated { get { return newPlayedTime.HasValue; } }
        public TimeSpan? UpdatedPlayedTime { get { return newPlayedTime; } }

        public struct Builder
        {
            internal bool descriptionUpdated;
            internal string newDescription;
            internal bool coverImageUpdated;
            internal byte[] newPngCoverImage;
            internal TimeSpan? newPlayedTime;

            public Builder WithUpdatedDescription(string description)
            {
                newDescription = description;
                descriptionUpdated = true;
                return this;
            }

            public Builder WithUpdatedPngCoverImage(byte[] newPngCoverImage)
            {
                this.newPngCoverImage = newPngCoverImage;
                coverImageUpdated = true;
                return this;
            }

            public Builder WithUpdatedPlayedTime(TimeSpan newPlayedTime)
            {
                this.newPlayedTime = newPlayedTime;
                return this;
            }

            public SavedGameMetadataUpdate Build()
            {
                return new SavedGameMetadataUpdate(this);
            }
        }
    }
}
