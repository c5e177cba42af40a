/*
 * Reads a survey access token and its creation time from JSON.
 */
using System;
using Newtonsoft.Json;

namespace Models.Survey
{
	public class SurveyTokenResponse
	{
		#region Properties
		[JsonProperty("AccessToken")]
		public string AccessToken { get; set; }

		[JsonProperty("CreationTime")]
		public DateTime CreationTime { get; set; }
		#endregion
	}
}
