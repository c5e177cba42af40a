namespace SyncMachine.Interfaces
{
    /// <summary>
    /// Handles the Delete sync command; SyncMachineService resolves it by the command's type.
    /// </summary>
    public interface IDeleteCommandHandler : IAsyncCommandHandler
    {
    }
}
