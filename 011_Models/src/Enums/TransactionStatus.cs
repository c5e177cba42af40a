/*
 * Server transaction states; StringTransactionStatusToEnumConverter reads them from upper-case
 * strings such as COMMIT_SUCCESS.
 */
namespace Models.Enums
{
    public enum TransactionStatus
    {
        NotExist,

        DataUploadToServerInProgress,

        CommitInProgress,

        CommitSuccess,

        CommitFail,

        RollbackSuccess,

        RollbackInProgress,

        RollbackFail
    }
}
