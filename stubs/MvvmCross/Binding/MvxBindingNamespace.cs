// Stands in for MvvmCross.Binding: only the namespace is named (a using in 013's ItemDetailsMarkerViewModel); nothing in it is called.
namespace MvvmCross.Binding
{
    internal static class MvxBindingNamespace
    {
    }
}
