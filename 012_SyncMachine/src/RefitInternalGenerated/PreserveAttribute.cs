/*
 * Declares a marker attribute with two public flags, AllMembers and Conditional. It can be placed
 * on types, members, delegates and events, and holds no logic of its own.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace SyncMachine.RefitInternalGenerated
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Delegate | AttributeTargets.Enum | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Struct)]
    internal sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
