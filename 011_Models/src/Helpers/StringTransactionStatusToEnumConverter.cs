/*
 * Read-only Json.NET converter that turns server status strings like COMMIT_FAIL into
 * TransactionStatus values. CanWrite is false, so writing uses default serialization and WriteJson
 * is never called.
 */
using System;

using Models.Enums;
using Newtonsoft.Json;

namespace Models.Helpers
{
    public class StringTransactionStatusToEnumConverter : JsonConverter
    {
        public override bool CanWrite { get { return false; } }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(TransactionStatus);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Trim tolerates surrounding whitespace, but matching is case-sensitive, so
            // "commit_fail" matches no case.
            string value = reader.Value.ToString().Trim();
            if (value != null)
            {
                switch (value)
                {
                    case "NOT_EXIST":
                        return TransactionStatus.NotExist;
                    case "DATA_UPLOAD_TO_SERVER_IN_PROGRESS":
                        return TransactionStatus.DataUploadToServerInProgress;
                    case "COMMIT_IN_PROGRESS":
                        return TransactionStatus.CommitInProgress;
                    case "COMMIT_SUCCESS":
                        return TransactionStatus.CommitSuccess;
                    case "COMMIT_FAIL":
                        return TransactionStatus.CommitFail;
                    case "ROLLBACK_SUCCESS":
                        return TransactionStatus.RollbackSuccess;
                    case "ROLLBACK_IN_PROGRESS":
                        return TransactionStatus.RollbackInProgress;
                    case "ROLLBACK_FAIL":
                        return TransactionStatus.RollbackFail;
                    default:
                        break;
                }
            }

            // Unmatched strings fall back to a fresh serializer with default settings, so
            // Json.NET's own enum handling, such as a name like CommitFail or a number, can still
            // parse the current token; the outer serializer's settings are not passed on.
            var contract = new JsonSerializer();

            return contract.Deserialize(reader, objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }
    }
}
