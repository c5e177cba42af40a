// Stands in for MvvmCross.Presenters.Attributes: only the namespace is named (a using in 002's LoginPage); nothing in it is called.
namespace MvvmCross.Presenters.Attributes
{
    internal static class MvxPresentationAttributesNamespace
    {
    }
}
