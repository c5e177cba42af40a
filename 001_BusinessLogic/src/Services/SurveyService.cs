/*
 * Checks, while online, whether a survey is available and queues an info notification if one is;
 * it also builds the SurveyConfig that carries an access token, region, language, app version and
 * user fields. ShowSurveyIfAny calls GetAvailabilty, which calls GetConfig and passes the config's
 * fields to the survey provider. The settings flag ShouldCheckSurveyAvailability gates the check
 * and is cleared only after a check completes, so a failed attempt leaves it set for the next
 * call.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Interfaces;
using Elteza.Metrics.Common;
using Models.Survey;
using MvvmCross.Logging;
using Networking.Authenticators;
using Networking.Exceptions;
using Networking.Interfaces;

namespace BusinessLogic.Services
{
	public class SurveyService : ISurveyService
	{
		/// <summary>
		/// Sent as the ApplicationId of each SurveyConfig and, through it, to the provider's
		/// availability query.
		/// </summary>
		private const string ApplicationId = "YOUR_SURVEY_APPLICATION_ID";
		private readonly ISettingsStorageService settingsStorageService;
		private readonly IRegionHelper regionHelper;
		private readonly ISurveyAuthenticator surveyAuthenticator;
		private readonly INotificationQueue notificationQueue;
		private readonly ISurveyProvider surveyProvider;
		private readonly IMvxLog log;
		private readonly IDeviceInfoService deviceInfoService;
		private readonly IUserDataService userDataService;
		private readonly IConnection connection;
		private readonly IMetrics metrics;

		public SurveyService(ISettingsStorageService settingsStorageService
			, IRegionHelper regionHelper
			, ISurveyAuthenticator surveyAuthenticator
			, INotificationQueue notificationQueue
			, ISurveyProvider surveyProvider
			, IMvxLog log
			, IDeviceInfoService deviceInfoService
			, IUserDataService userDataService
			, IConnection connection
			, IMetrics metrics)
		{
			this.settingsStorageService = settingsStorageService;
			this.regionHelper = regionHelper;
			this.surveyAuthenticator = surveyAuthenticator;
			this.notificationQueue = notificationQueue;
			this.surveyProvider = surveyProvider;
			this.log = log;
			this.metrics = metrics;
			this.deviceInfoService = deviceInfoService;
			this.userDataService = userDataService;
			this.connection = connection;
		}

		public async Task ShowSurveyIfAny()
		{
			// If the flag is already false this method does nothing, so the check runs once until
			// something sets the flag again.
			if (settingsStorageService.ShouldCheckSurveyAvailability && connection.IsOnline)
			{
				try
				{
					// A null config reaches this point as the exception thrown by GetAvailabilty;
					// it lands in the catch below, which skips the flag reset.
					var surveyAvailable = await GetAvailabilty().ConfigureAwait(false);
					log.Info($"{nameof(SurveyService)} Availability {surveyAvailable}");
					if (surveyAvailable)
					{
						notificationQueue.SetInfo(InfoState.SurveyAvailable);
					}
					// Cleared even when no survey is available; only an exception keeps the check
					// pending.
					settingsStorageService.ShouldCheckSurveyAvailability = false;
				}
				catch (Exception e)
				{
					log.InfoException($"{nameof(SurveyService)} Exception during survey availability check.", e);
				}
			}
		}

		public async Task<SurveyConfig> GetConfig()
		{
			// When offline, it returns null before any token request and records the attempt in
			// metrics.
			if (!connection.IsOnline)
			{
				notificationQueue.SetError(ErrorState.BadConnectionsWithOffline);
				metrics.TrackEvent("Offline Attempt", new System.Collections.Generic.Dictionary<string, string> { { "Offline Activity", "Get Survey Configuration" } });
				return null;
			}

			try
			{
				log.Info($"{nameof(SurveyService)} Getting config for lang {CultureInfo.CurrentCulture.LCID}, region name {regionHelper.TwoLetterISORegionName}, region id {regionHelper.GeoId}");
				// Because GetAccessToken is awaited inside the initializer, a token failure throws
				// before the config exists and is turned into null below.
				var config = new SurveyConfig
				{
					AccessToken = await surveyAuthenticator.GetAccessToken(),
					ApplicationId = ApplicationId,
					Region = regionHelper.TwoLetterISORegionName,
					LanguageId = CultureInfo.CurrentCulture.LCID,
					RegionId = regionHelper.GeoId,
					ApplicationVersion = deviceInfoService.AppVersion,
					UserId = userDataService.UserEmail,
					UserName = userDataService.UserEmail,
				};

				return config;
			}
			catch (NoConnectionException)
			{
				notificationQueue.SetError(ErrorState.BadConnectionsWithOffline);
			}
			catch (Exception e)
			{
				log.ErrorException($"{nameof(SurveyService)} Failed to create config", e);
			}
			return null;
		}

		private async Task<bool> GetAvailabilty()
		{
			var surveyConfig = await GetConfig();
			if (surveyConfig == null)
			{
				// Turns a null config into an exception, so ShowSurveyIfAny logs it and leaves the
				// check flag set.
				throw new NullReferenceException("Cofig isn't created");
			}

			return await surveyProvider.GetSurveyAvailability(surveyConfig.ApplicationId, surveyConfig.LanguageId, surveyConfig.RegionId, surveyConfig.UserId, surveyConfig.UserName).ConfigureAwait(false);
		}
	}
}
