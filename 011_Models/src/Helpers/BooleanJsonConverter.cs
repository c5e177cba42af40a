/*
 * Reads loosely written booleans from JSON: text such as "Yes", " 1 " or "N" becomes true or
 * false, and other values fall back to default deserialization.
 */
using Newtonsoft.Json;

namespace Models.Helpers
{
    public class BooleanJsonConverter : JsonConverter
    {
        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof (bool);
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Lower-casing and trimming come first, so " YES " becomes "yes" and matches the true
            // cases.
            string value = reader.Value.ToString().ToLower().Trim();
            switch (value)
            {
                case "true":
                case "yes":
                case "y":
                case "1":
                    return true;
                case "false":
                case "no":
                case "n":
                case "0":
                    return false;
            }

            // Unmatched values go to a new default serializer rather than the one passed in, so
            // the caller's serializer settings don't apply.
            return new JsonSerializer().Deserialize(reader, objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Can not write
        }

        /// <summary>
        /// Returning false makes Json.NET write bools itself, so WriteJson is not called.
        /// </summary>
        public override bool CanWrite
        {
            get { return false; }
        }
    }
}
