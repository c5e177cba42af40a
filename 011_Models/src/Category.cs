/*
 * Carries one category as read from JSON, with its id, its name and an in-use flag.
 */
using Newtonsoft.Json;

namespace Models
{
	public class Category {
		#region Properties
		[JsonProperty("categoryId")]
		public long CategoryId { get; set; }

		[JsonProperty("categoryName")]
		public string CategoryName { get; set; }

		[JsonProperty("isUsed")]
		public bool IsUsed { get; set; }

		#endregion
	}
}
