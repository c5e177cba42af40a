/*
 * Reads a transaction reply; Status arrives as text, and StringTransactionStatusToEnumConverter
 * turns it into the TransactionStatus enum.
 */
using System;
using Models.Enums;
using Models.Helpers;
using Newtonsoft.Json;

namespace Models.Transactions
{
    public class TransactionResponseModel
    {
        [JsonProperty("TransactionId")]
        public long TransactionId { get; set; }

        [JsonProperty("Expires")]
        public DateTime Expires { get; set; }

        [JsonProperty("Status")]
        [JsonConverter(typeof(StringTransactionStatusToEnumConverter))]
        public TransactionStatus Status { get; set; }
    }
}
