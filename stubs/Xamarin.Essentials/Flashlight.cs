// Stands in for Xamarin.Essentials' Flashlight: there is no torch here, so the requested state is
// only kept (IsOn), as a torch that turned on or off would be.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Flashlight
    {
        public static bool IsOn { get; private set; }

        public static Task TurnOnAsync()
        {
            IsOn = true;
            return Task.CompletedTask;
        }

        public static Task TurnOffAsync()
        {
            IsOn = false;
            return Task.CompletedTask;
        }
    }
}
