/*
 * Error payload for a sync failure that is not tied to a project, with an optional item name and
 * category name.
 */
using CrossCutting.Enums;

namespace CrossCutting.Events
{
    public class SyncFailedErrorEventArgs : ErrorEventArgs
    {
        /// <summary>
        /// With this short form, ErrorItemName and ErrorItemCategoryName stay null, so handlers
        /// must allow for a missing item.
        /// </summary>
        public SyncFailedErrorEventArgs(ErrorState error, SyncFailedErrorState syncFailedError) : base(error)
        {
            SyncFailedError = syncFailedError;
        }

        /// <summary>
        /// Use this form when the failure can be traced to one item; both names are stored exactly
        /// as given.
        /// </summary>
        public SyncFailedErrorEventArgs(ErrorState error, SyncFailedErrorState syncFailedError, string errorItemName, string errorItemCategoryName) : base(error)
        {
            ErrorItemName = errorItemName;
            ErrorItemCategoryName = errorItemCategoryName;
            SyncFailedError = syncFailedError;
        }

        public string ErrorItemName { get; }

        public string ErrorItemCategoryName { get; }

        public SyncFailedErrorState SyncFailedError { get; }
    }
}
