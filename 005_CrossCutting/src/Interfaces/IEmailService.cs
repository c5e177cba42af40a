/*
 * Single-method contract that sends logs by email. It takes no arguments and returns nothing.
 */
namespace CrossCutting.Interfaces
{
    public interface IEmailService
    {
        void SendLogsEmail();
    }
}
