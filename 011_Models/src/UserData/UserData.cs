/*
 * Holds a user's name, email, country code and product lines under PascalCase JSON keys.
 * ProductLines has no initializer and stays null when not set.
 */
using System.Collections.Generic;
using Models.Enums;
using Newtonsoft.Json;

namespace Models.UserData
{
    public class UserData
    {
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }
        
        [JsonProperty(PropertyName = "Email")]
        public string Email { get; set; }
                
        [JsonProperty(PropertyName = "CountryCode")]
        public string CountryCode { get; set; }
        
        [JsonProperty(PropertyName = "ProductLines")]
        public List<ProductLineEnum> ProductLines { get; set; }
    }
}
