namespace SyncMachine.Interfaces
{
    /// <summary>
    /// Handles the DownloadZeroDelta sync command; SyncMachineService resolves it by the command's type.
    /// </summary>
    public interface IDownloadZeroDeltaCommandHandler : IAsyncCommandHandler
    {
    }
}
