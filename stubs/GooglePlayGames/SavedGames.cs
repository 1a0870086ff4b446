// Stands in for the Google Play Games saved-games client and Google's servers: saves are kept in memory for the run.
using System;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public SavedGameClient SavedGame { get; } = new SavedGameClient();
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum SavedGameRequestStatus { Success, AuthenticationError }

    public class SavedGameMetadata
    {
        public string Filename { get; set; }
    }

    public class SavedGameClient
    {
        // The "server": one byte array per save name, for the whole run.
        private static readonly Dictionary<string, byte[]> saves = new Dictionary<string, byte[]>();

        private static SavedGameRequestStatus Status()
        {
            return Social.localUser.authenticated ? SavedGameRequestStatus.Success : SavedGameRequestStatus.AuthenticationError;
        }

        /// <summary>
        /// This stub calls back at once, before returning, unlike the Play Games client, whose
        /// callbacks arrive asynchronously.
        /// </summary>
        public void OpenWithAutomaticConflictResolution(string filename, Action<SavedGameRequestStatus, SavedGameMetadata> callback)
        {
            SavedGameRequestStatus status = Status();
            callback(status, status == SavedGameRequestStatus.Success ? new SavedGameMetadata { Filename = filename } : null);
        }

        public void ReadBinaryData(SavedGameMetadata save, Action<SavedGameRequestStatus, byte[]> callback)
        {
            byte[] data;
            if (Status() != SavedGameRequestStatus.Success || !saves.TryGetValue(save.Filename, out data))
            {
                data = new byte[0];
            }
            callback(Status(), data);
        }

        public void CommitUpdate(SavedGameMetadata save, byte[] data, Action<SavedGameRequestStatus, SavedGameMetadata> callback)
        {
            if (Status() == SavedGameRequestStatus.Success)
            {
                saves[save.Filename] = data;
                Debug.Log("Saved game '" + save.Filename + "' written: " + data.Length + " bytes");
            }
            callback(Status(), save);
        }
    }
}
