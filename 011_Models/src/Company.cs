/*
 * Holds a company record as exchanged in JSON, with address, contact, licence, locale and display
 * settings. Each property is bound to its camelCase JSON key by its attribute. Renaming a C#
 * property is harmless, but changing an attribute string stops that field from being read and
 * written.
 */
using System;
using Newtonsoft.Json;

namespace Models
{
	public class Company
	{
		#region Properties
		[JsonProperty("companyId")]
		public long CompanyId { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("address1")]
		public string Address1 { get; set; }

		[JsonProperty("address2")]
		public string Address2 { get; set; }

		[JsonProperty("city")]
		public string City { get; set; }

		[JsonProperty("state")]
		public string State { get; set; }

		[JsonProperty("zip")]
		public string Zip { get; set; }

		[JsonProperty("status")]
		public bool Status { get; set; }

		[JsonProperty("createdBy")]
		public string CreatedBy { get; set; }

		[JsonProperty("updatedBy")]
		public string UpdatedBy { get; set; }

		/// <summary>
		/// The created, updated, expiry and local expiry dates are kept as raw long numbers, and
		/// this class does no conversion to a date type.
		/// </summary>
		[JsonProperty("createdDate")]
		public long CreatedDate { get; set; }

		[JsonProperty("updatedDate")]
		public long UpdatedDate { get; set; }

		/// <summary>
		/// NoOfPenetrations and the current counts below are independent longs, and nothing here
		/// keeps them in any relation.
		/// </summary>
		[JsonProperty("noOfPenetrations")]
		public long NoOfPenetrations { get; set; }

		[JsonProperty("expiryDate")]
		public long ExpiryDate { get; set; }

		[JsonProperty("localExpiryDate")]
		public long LocalExpiryDate { get; set; }

		[JsonProperty("currentUserCount")]
		public long CurrentUserCount { get; set; }

		[JsonProperty("currentNoOfPenetrations")]
		public long CurrentNoOfPenetrations { get; set; }

		[JsonProperty("language")]
		public string Language { get; set; }

		[JsonProperty("country")]
		public string Country { get; set; }

		[JsonProperty("languageName")]
		public string LanguageName { get; set; }

		[JsonProperty("licenseId")]
		public long LicenseId { get; set; }

		[JsonProperty("licenseType")]
		public string LicenseType { get; set; }

		[JsonProperty("reportTitle")]
		public string ReportTitle { get; set; }

		[JsonProperty("telephone")]
		public string Telephone { get; set; }

		[JsonProperty("fax")]
		public string Fax { get; set; }

		[JsonProperty("internet")]
		public string Internet { get; set; }

		/// <summary>
		/// The bool fields use Json.NET's default reading; the lenient BooleanJsonConverter applies
		/// only where a property names it.
		/// </summary>
		[JsonProperty("isIconPresent")]
		public bool IsIconPresent { get; set; }

		[JsonProperty("dateFormat")]
		public string DateFormat { get; set; }

		[JsonProperty("isSuper")]
		public bool IsSuper { get; set; }

		[JsonProperty("timeZone")]
		public string TimeZone { get; set; }

		[JsonProperty("floorPlanSize")]
		public long FloorPlanSize { get; set; }

		#endregion
	}
}
