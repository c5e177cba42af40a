/*
 * Login request body; the attributes send UserEmail as "emailId" and UserPassword as "password".
 */
using Newtonsoft.Json;

namespace Models.Login
{
	public class LoginRequestModel
	{
		[JsonProperty("emailId")]
		public string UserEmail { get; set; }

		[JsonProperty("deviceType")]
		public string DeviceType { get; set; }

		[JsonProperty("password")]
		public string UserPassword { get; set; }
	}
}
