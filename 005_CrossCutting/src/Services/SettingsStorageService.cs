/*
 * Gathers app settings behind one service. User identity and credentials go to the secure storage
 * provider, while flags, the device id and the access token with its timestamp go to the
 * preferences provider. Each property reads or writes the store on every access and caches
 * nothing. A getter, its setter and any other method that touches the same key must all use the
 * same key string, or they will read and write different entries.
 */
using System;
using CrossCutting.Interfaces;

namespace CrossCutting.Services
{
    public class SettingsStorageService : ISettingsStorageService
    {
        private readonly ISecureStorageProvider secureStorageProvider;
        private readonly IPreferencesStorageProvider preferncesStorageProvider;

        public SettingsStorageService(
            ISecureStorageProvider secureStorageProvider,
            IPreferencesStorageProvider preferncesStorageProvider)
        {
            this.secureStorageProvider = secureStorageProvider;
            this.preferncesStorageProvider = preferncesStorageProvider;
        }

        /// <summary>
        /// The user identity fields are read-only here; they are written only by
        /// SaveUserCredentials and SaveUserData.
        /// </summary>
        public string UserEmail => secureStorageProvider.GetField("UserEmailKey");

        /// <summary>
        /// Once DeleteUserCredentials has run, this returns whatever the provider's DeleteField
        /// left behind; with SecureStorageProvider that is an empty string.
        /// </summary>
        public string UserPassword => secureStorageProvider.GetField("UserPasswordKey");

        public string UserName => secureStorageProvider.GetField("UserNameKey");

        public string UserCountryCode => secureStorageProvider.GetField("UserCountryCodeKey");

        public bool IsOfflineMode
        {
            // The offline flag defaults to false when it has never been saved.
            get => preferncesStorageProvider.GetField("IsOfflineMode", false);
            set => preferncesStorageProvider.SetField("IsOfflineMode", value);
        }

        public bool IsStructural
        {
            // IsStructural also defaults to false when unset.
            get => preferncesStorageProvider.GetField("IsStructural", false);
            set => preferncesStorageProvider.SetField("IsStructural", value);
        }

        public string DeviceId
        {
            // With PreferencesStorageProvider this returns an empty string until a device id is
            // saved.
            get => preferncesStorageProvider.GetField("DeviceIdKey");
            set => preferncesStorageProvider.SetField("DeviceIdKey", value);
        }

        public bool IsTakePhotoByAddingItemEnabled
        {
            // Defaults to true, so photo-on-add is on until it is turned off explicitly.
            get => preferncesStorageProvider.GetField("IsTakePhotoByAddingItemEnabledKey", true);
            set => preferncesStorageProvider.SetField("IsTakePhotoByAddingItemEnabledKey", value);
        }

        public bool IsTutorialCompleted
        {
            // Defaults to false, so a fresh install reads as tutorial not done.
            get => preferncesStorageProvider.GetField("IsTutorialCompletedKey", false);
            set => preferncesStorageProvider.SetField("IsTutorialCompletedKey", value);
        }

        public bool IsFlashLightEnabled
        {
            // The flashlight flag defaults to off.
            get => preferncesStorageProvider.GetField("IsFlashLightEnabledKey", false);
            set => preferncesStorageProvider.SetField("IsFlashLightEnabledKey", value);
        }

        public bool ShouldCheckSurveyAvailability
        {
            // Defaults to true, so survey checks run until disabled.
            get => preferncesStorageProvider.GetField("ShouldCheckSurveyAvailabilityKey", true);
            set => preferncesStorageProvider.SetField("ShouldCheckSurveyAvailabilityKey", value);
        }

        public string NpsAccessToken
        {
            // The token is kept in preferences, under its own key, separate from the user
            // credentials in secure storage.
            get => preferncesStorageProvider.GetField("NpsAccessTokenKey");
            set => preferncesStorageProvider.SetField("NpsAccessTokenKey", value);
        }

        public DateTime NpsAccessTokenCreationDateTime
        {
            // DateTime.MinValue means no token timestamp has ever been stored.
            get => preferncesStorageProvider.GetField("NpsAccessTokenCreationDateTimeKey", DateTime.MinValue);
            set => preferncesStorageProvider.SetField("NpsAccessTokenCreationDateTimeKey", value);
        }

        public bool IsRotationLocked
        {
            // Rotation lock defaults to off.
            get => preferncesStorageProvider.GetField("IsRotationLockedKey", false);
            set => preferncesStorageProvider.SetField("IsRotationLockedKey", value);
        }

        public bool IsCameraFlashEnabled
        {
            // The camera flash defaults to on, unlike the flashlight flag.
            get => preferncesStorageProvider.GetField("IsCameraFlashEnabledKey", true);
            set => preferncesStorageProvider.SetField("IsCameraFlashEnabledKey", value);
        }

        /// <summary>
        /// The password is written before the email; if the second write fails, the pair can be
        /// left mismatched.
        /// </summary>
        public void SaveUserCredentials(string userEmail, string userPassword)
        {
            secureStorageProvider.SetField("UserPasswordKey", userPassword);
            secureStorageProvider.SetField("UserEmailKey", userEmail);
        }

        /// <summary>
        /// Both writes go to secure storage under the same keys that UserName and UserCountryCode
        /// read.
        /// </summary>
        public void SaveUserData(string userName, string userCountryCode)
        {
            secureStorageProvider.SetField("UserNameKey", userName);
            secureStorageProvider.SetField("UserCountryCodeKey", userCountryCode);
        }

        /// <summary>
        /// Clears only the password; the email, name and country code stay stored, so UserEmail
        /// still returns the last saved value.
        /// </summary>
        public void DeleteUserCredentials()
        {
            secureStorageProvider.DeleteField("UserPasswordKey");
        }
    }
}
