namespace SyncMachine.Interfaces
{
    /// <summary>
    /// Handles the Synchronize sync command; SyncMachineService resolves it by the command's type.
    /// </summary>
    public interface ISynchronizeCommandHandler : IAsyncCommandHandler
    {
    }
}
