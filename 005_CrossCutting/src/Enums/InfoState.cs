namespace CrossCutting.Enums
{
    /// <summary>
    /// Values follow declaration order, so new members belong at the end.
    /// </summary>
    public enum InfoState
    {
        SyncFinished,
        ProjectDownloadSuccess,
        ProjectDeletedSuccess,
        SubProjectUnassigned,
        SubProjectDeactivated,
        ImagesDownloadSuccess,
        SurveyAvailable,
        // Named by the view models (013) and raised by nothing yet.
        Created,
        Deleted,
        NetworkChanged
    }
}
