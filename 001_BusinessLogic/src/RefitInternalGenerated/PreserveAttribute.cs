// ReSharper disable StyleCop.SA1600
#pragma warning disable 1591
#pragma warning disable StyleCop.SA1201
#pragma warning disable StyleCop.SA1600

// ReSharper disable RedundantUsingDirective
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;



namespace BusinessLogic.RefitInternalGenerated
{
    /// <summary>
    /// A marker attribute with no logic of its own; its usage list lets it go on almost any kind of
    /// member. Xamarin's linker recognizes an attribute with this name and keeps the marked code
    /// from being stripped.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Struct)]
    internal sealed class PreserveAttribute : Attribute
    {
        /// <summary>
        /// When true, the linker keeps every member of the marked type.
        /// </summary>
        public bool AllMembers;
        /// <summary>
        /// When true, the marked member is kept only if its containing type is kept.
        /// </summary>
        public bool Conditional;
    }
}
#pragma warning restore 1591
// ReSharper restore StyleCop.SA1600
// ReSharper restore StyleCop.SA1201
#pragma warning restore 1591
// ReSharper restore StyleCop.SA1600
