/*
 * Reads only the error id from a login response.
 */
using Newtonsoft.Json;

namespace Models.Login
{
	public class LoginResponseModel
	{
		[JsonProperty("errorId")]
		public int ErrorId { get; set; }
	}
}
