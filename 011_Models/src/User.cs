/*
 * Holds a user record read from camelCase JSON, with identity, company link, language, account
 * state and policy flags.
 */
using System;
using Newtonsoft.Json;

namespace Models
{
	public class User
	{
		#region Properties
		[JsonProperty("userId")]
		public long UserId { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }

		[JsonProperty("companyId")]
		public long CompanyId { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("emailId")]
		public string EmailId { get; set; }

		[JsonProperty("language")]
		public string Language { get; set; }

		[JsonProperty("createdBy")]
		public string CreatedBy { get; set; }

		[JsonProperty("updatedBy")]
		public string UpdatedBy { get; set; }

		[JsonProperty("isDisclaimerAccepted")]
		public bool IsDisclaimerAccepted { get; set; }

		/// <summary>
		/// LoginAttempts and IsLocked are independent fields, and this class does not derive one
		/// from the other.
		/// </summary>
		[JsonProperty("loginAttempts")]
		public long LoginAttempts { get; set; }

		[JsonProperty("isLocked")]
		public bool IsLocked { get; set; }

		[JsonProperty("isIconPresent")]
		public bool IsIconPresent { get; set; }

		[JsonProperty("isPasswordReset")]
		public bool IsPasswordReset { get; set; }

		/// <summary>
		/// WsVersion is text, so version values are not compared or parsed here.
		/// </summary>
		[JsonProperty("wsVersion")]
		public string WsVersion { get; set; }

		[JsonProperty("newRelease")]
		public bool NewRelease { get; set; }

		/// <summary>
		/// TrackPolicyAccepted and TrackPolicyReq are separate booleans, read as given.
		/// </summary>
		[JsonProperty("trackPolicyAccepted")]
		public bool TrackPolicyAccepted { get; set; }

		[JsonProperty("trackPolicyReq")]
		public bool TrackPolicyReq { get; set; }

		#endregion
	}
}
