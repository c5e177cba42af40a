/*
 * Shared constants: names for user, project, device and option settings, date and time format
 * patterns, concurrency, batch and size limits, and fixed contact and web addresses.
 */
namespace Models.Constants
{
    public class KeyConstants
    {
        public const string UserEmailKey = "UserEmailKey";

        public const string UserPasswordKey = "UserPasswordKey";
        public const string UserNameKey = "UserNameKey";
        public const string UserCountryCodeKey = "UserCountryCodeKey";
        public const string ProjectIdKey = "ProjectIdKey";

        public const string DeviceIdKey = "DeviceIdKey";

        public const string IsOfflineMode = "IsOfflineMode";

        public const string IsStructural = "IsStructural";

        public const string IsTakePhotoByAddingItemKey = "IsTakePhotoByAddingItemEnabledKey";

        /// <summary>
        /// The escaped slashes print a literal "/" instead of the culture's date separator, and the
        /// pattern ends with a space.
        /// </summary>
        public const string DateTimeFormat = "yyyy\\/MM\\/dd ";

        /// <summary>
        /// Uses a hyphen between hours and minutes, not a colon.
        /// </summary>
        public const string BackupTimeStampFormat = "yyyy-MM-dd'T'HH-mm";

        /// <summary>
        /// The quoted 'Z' is only a literal character: formatting with this pattern does not
        /// convert a local time to UTC, so callers must pass a UTC value.
        /// </summary>
        public const string ServerDateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss'Z'";

        public const string ServerDateFormat = "yyyy-MM-dd";

        public const string Title = "Title";

        /// <summary>
        /// Upper bound of four tasks running at once.
        /// </summary>
        public const int MaxConcurrentTask = 4;

        public const string EltezaTeamEmail = "support-team@fieldportal.example";

        /// <summary>
        /// Repository actions are grouped 5000 at a time; uploads use 1000 per batch.
        /// </summary>
        public const int RepositoryActionBatchSize = 5000;

        public const string FreeTrialUrl = "https://fieldportal.example/app/account/register";

        public const string ForgotPasswordUrl = "https://fieldportal.example/app/account/login";

        public const string IsTutorialCompletedKey = "IsTutorialCompletedKey";

        public const int UploadBatchSize = 1000;
        public const int MaxItemLabelLength = 20;

        /// <summary>
        /// Ten million bytes, roughly 9.5 MiB, as the image size limit.
        /// </summary>
        public const int MaxImageBytesLength = 10000000;

        public const string IsFlashLightEnabledKey = "IsFlashLightEnabledKey";

        public const string ShouldCheckSurveyAvailabilityKey = "ShouldCheckSurveyAvailabilityKey";

        public const string NpsAccessTokenKey = "NpsAccessTokenKey";

        public const string NpsAccessTokenCreationDateTimeKey = "NpsAccessTokenCreationDateTimeKey";

        public const string IsCameraFlashEnabled = "IsCameraFlashEnabledKey";

        public const string SupportedFloorplansFormat = ".mbtiles";

        public const string IsRotationLockedKey = "IsRotationLockedKey";
    }
}
