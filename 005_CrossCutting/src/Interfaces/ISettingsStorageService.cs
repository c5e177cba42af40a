/*
 * Stores user settings. Email, password, name and country code are read-only properties, so they
 * change only through SaveUserCredentials and SaveUserData and are cleared with
 * DeleteUserCredentials. The other settings are plain get-set flags and values, and the access
 * token is paired with its creation DateTime.
 */
using System;

namespace CrossCutting.Interfaces
{
    public interface ISettingsStorageService
    {
        string UserEmail { get; }

        string UserPassword { get; }

        string UserName { get; }

        string UserCountryCode { get; }

        string DeviceId { get; set; }

        bool IsOfflineMode { get; set; }

        bool IsStructural { get; set; }

        bool IsTakePhotoByAddingItemEnabled { get; set; }

        bool IsTutorialCompleted { get; set; }

        bool IsFlashLightEnabled { get; set; }

        bool IsCameraFlashEnabled { get; set; }

        bool ShouldCheckSurveyAvailability { get; set; }

        string NpsAccessToken { get; set; }

        DateTime NpsAccessTokenCreationDateTime { get; set; }

        bool IsRotationLocked { get; set; }

        void SaveUserCredentials(string userEmail, string userPassword);

        void SaveUserData(string userName, string userCountryCode);

        void DeleteUserCredentials();
    }
}
