/*
 * Exposes one read-only flag telling whether the device has a flashlight.
 */
namespace CrossCutting.Interfaces
{
    public interface IFlashLightDetectHelper
    {
        bool HasFlashLight { get; }
    }
}
