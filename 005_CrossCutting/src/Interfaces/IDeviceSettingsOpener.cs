/*
 * Single-method contract that opens the application's settings screen on the device.
 */
namespace CrossCutting.Interfaces
{
    public interface IDeviceSettingsOpener
    {
        void OpenApplicationSettings();
    }
}
