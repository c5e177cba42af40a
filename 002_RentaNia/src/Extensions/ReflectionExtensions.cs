using System.Reflection;
using Xamarin.Forms;

namespace RentaNia.Extensions
{
    public static class ReflectionExtensions
    {
        /// <summary>
        /// Reads a field Forms keeps from the app by its name (a renderer reads IsFocusedPropertyKey
        /// to set IsFocused); null when the element's type has no such field.
        /// </summary>
        public static T GetInternalField<T>(this BindableObject element, string propertyKeyName) where T : class
        {
            var field = element.GetType().GetField(propertyKeyName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
            return (T)field?.GetValue(element);
        }
    }
}
