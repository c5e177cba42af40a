/*
 * Reads a survey submit result: submit and success flags plus an error text.
 */
using Newtonsoft.Json;

namespace Models.Survey
{
    public class SubmitModel
	{
        [JsonProperty("submit")]
        public bool Submit { get; set; }

        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }
    }
}
