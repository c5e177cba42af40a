namespace ViewModels.RefitInternalGenerated {

    /// <summary>
    /// A local Preserve attribute for the iOS linker, which matches it by name. It keeps members
    /// that are reached only through reflection from being stripped.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage (System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Constructor | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Interface | System.AttributeTargets.Delegate)]
    sealed class PreserveAttribute : global::System.Attribute {
	    // Summary:
	    //     Whether to preserve all members on the attributed type.
	    public bool AllMembers;
	    // Summary:
	    //     Whether to preserve the conditional members on the attributed type.
	    public bool Conditional;
    }
}
