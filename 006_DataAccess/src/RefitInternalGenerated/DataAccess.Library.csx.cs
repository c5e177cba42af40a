/*
 * Declares an attribute with no logic of its own that can mark classes, members, interfaces and
 * other declarations. Linkers that honor an attribute by this name keep the marked code when
 * trimming.
 */
using System;

namespace DataAccess.RefitInternalGenerated
{
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage (global::System.AttributeTargets.Class | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Delegate | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Event | global::System.AttributeTargets.Field | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Struct)]
    internal sealed class PreserveAttribute : global::System.Attribute
    {
        #pragma warning disable CS1591
        public PreserveAttribute ()
        {
        }
            
        /// <summary>
        /// When set on a type, asks the linker to keep all of that type's members.
        /// </summary>
        public bool AllMembers;

        /// <summary>
        /// When set, keeps the member only if its containing type is kept.
        /// </summary>
        public bool Conditional;
        #pragma warning restore CS1591
    }
}
