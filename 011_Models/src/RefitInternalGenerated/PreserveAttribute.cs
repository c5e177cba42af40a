/*
 * Internal sealed attribute with two public flags and no logic; it can be placed on most kinds of
 * type and member and is left out of code coverage.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Models.RefitInternalGenerated
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(
        AttributeTargets.Struct |
        AttributeTargets.Field |
        AttributeTargets.Property |
        AttributeTargets.Method |
        AttributeTargets.Class |
        AttributeTargets.Enum |
        AttributeTargets.Event |
        AttributeTargets.Constructor |
        AttributeTargets.Delegate |
        AttributeTargets.Interface)]
    sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
