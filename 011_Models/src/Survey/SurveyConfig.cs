/*
 * Plain settings for a survey session: application, language and region ids, user identity and
 * access token, with no JSON mapping attributes.
 */
namespace Models.Survey
{
    public class SurveyConfig
    {
        #region Properties

        public string ApplicationId { get; set; }

        public string ApplicationVersion { get; set; }

        public int LanguageId { get; set; }

        public int RegionId { get; set; }

        public string Region { get; set; }

        public string UserName { get; set; }

        public string UserId { get; set; }

        public string AccessToken { get; set; }
        #endregion
    }
}
