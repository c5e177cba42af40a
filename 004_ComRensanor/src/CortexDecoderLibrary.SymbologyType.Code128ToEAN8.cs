/*
 * Exposes the constants of a Java enum to C# as static read-only properties, one for each Java
 * static field of the nested SymbologyType class that is listed here. Every getter works in two
 * steps. First it resolves the JNI field ID for its constant once and caches it in a static field
 * of its own, which starts as IntPtr.Zero. Then, on every call, it reads the current value of that
 * Java static field through class_ref. The raw local reference from that read goes to
 * Java.Lang.Object.GetObject, which takes ownership of it and returns the managed SymbologyType
 * wrapper, so each read crosses into the Java VM.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']"
	public partial class CortexDecoderLibrary : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']"
		public sealed partial class SymbologyType : global::Java.Lang.Enum {


			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_Code128']"
			[Register ("SymbologyType_Code128")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCode128 {
				// Each access runs this getter again. Only the JNI field ID is kept between calls;
				// the returned wrapper is never stored.
				get {
					// IntPtr.Zero marks an ID that has not been resolved yet. Once a lookup
					// succeeds, later reads skip the branch below.
					if (SymbologyType_Code128_jfieldId == IntPtr.Zero)
						SymbologyType_Code128_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Code128", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// GetStaticObjectField returns a JNI local reference. TransferLocalRef hands
					// ownership of it to GetObject, which releases it after binding the wrapper,
					// so repeated reads in a loop do not pile up local references. The handle must
					// not be used again after this call.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Code128_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_Code128_CCA']"
			[Register ("SymbologyType_Code128_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCode128CCA {
				// Uses the same lazy pattern as SymbologyTypeCode128 but its own cached ID, so
				// resolving one constant never resolves another.
				get {
					// The lookup string must match the Java field name exactly, underscores
					// included, even though the C# property name drops them. A mismatch makes the
					// lookup fail.
					if (SymbologyType_Code128_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_Code128_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Code128_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// If the Java static field held null, the handle read here would be zero and
					// GetObject would return null instead of a wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Code128_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_Code128_CCB']"
			[Register ("SymbologyType_Code128_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCode128CCB {
				// Reads the Java field SymbologyType_Code128_CCB each time it is called.
				get {
					// "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;" is a JNI type
					// descriptor: L prefix, slashes in place of package dots, $ before the nested
					// class name, and a closing semicolon. It must match the field's declared Java
					// type, or the lookup fails.
					if (SymbologyType_Code128_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_Code128_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Code128_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// class_ref must already refer to the Java SymbologyType class when this runs,
					// because both the ID lookup and this field read are resolved against it.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Code128_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_Code128_CCC']"
			[Register ("SymbologyType_Code128_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCode128CCC {
				// The getter has no setter partner, so C# code can only read this Java constant,
				// never assign it.
				get {
					// Two threads that both see zero here each perform the lookup. JNI returns the
					// same ID for the same field, so the second write stores an identical value.
					if (SymbologyType_Code128_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_Code128_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Code128_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The ID has to be resolved before this read. A zero ID is not a valid
					// argument to GetStaticObjectField, which is why the check above must come
					// first.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Code128_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_Code32']"
			[Register ("SymbologyType_Code32")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCode32 {
				// Reads the Java constant SymbologyType_Code32 through the same lazy-ID pattern.
				get {
					// If GetStaticFieldID fails, no usable ID is stored. The cached ID stays zero,
					// so the next read repeats the lookup.
					if (SymbologyType_Code32_jfieldId == IntPtr.Zero)
						SymbologyType_Code32_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Code32", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// GetObject is generic over SymbologyType, so the result is already typed as
					// the enum wrapper and callers need no cast.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Code32_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_Code39']"
			[Register ("SymbologyType_Code39")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCode39 {
				// Caches its field ID separately, like every other constant here.
				get {
					// For example, the first read of SymbologyTypeCode39 finds the ID at
					// IntPtr.Zero and does the lookup. A second read finds it non-zero and goes
					// straight to the field read.
					if (SymbologyType_Code39_jfieldId == IntPtr.Zero)
						SymbologyType_Code39_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Code39", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The value is fetched from the Java class at read time rather than from a C#
					// copy, so callers always get what the Java field holds now.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Code39_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_Code49']"
			[Register ("SymbologyType_Code49")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCode49 {
				// Reads SymbologyType_Code49 from the Java class.
				get {
					// Each property must use its own ID field. If two properties shared one,
					// whichever was resolved first would make the other read the wrong Java field.
					if (SymbologyType_Code49_jfieldId == IntPtr.Zero)
						SymbologyType_Code49_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Code49", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Every call costs a JNI field read plus the GetObject wrapper lookup. Callers
					// that need the value repeatedly can hold the result in a local instead of
					// re-reading the property.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Code49_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_Code93']"
			[Register ("SymbologyType_Code93")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCode93 {
				// Reads SymbologyType_Code93 with the shared pattern.
				get {
					// The cached ID for this constant is written only here and read on the next
					// line, so it never changes once it is non-zero.
					if (SymbologyType_Code93_jfieldId == IntPtr.Zero)
						SymbologyType_Code93_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Code93", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// JniHandleOwnership.TransferLocalRef fits here because the handle comes from
					// GetStaticObjectField as a fresh local reference that nothing else holds.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Code93_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_Codr16k']"
			[Register ("SymbologyType_Codr16k")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCodr16k {
				// The property name SymbologyTypeCodr16k follows the Java field name
				// "SymbologyType_Codr16k" with its underscore removed.
				get {
					// The spelling "Codr16k" must stay the same in the lookup string, the Register
					// name and the cached field name. Changing only one of them breaks the match
					// with the Java field.
					if (SymbologyType_Codr16k_jfieldId == IntPtr.Zero)
						SymbologyType_Codr16k_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Codr16k", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The wrapper comes back as a SymbologyType, which derives from
					// Java.Lang.Enum, so Java enum behaviour such as name and ordinal is reached
					// through that base.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Codr16k_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_Custom02']"
			[Register ("SymbologyType_Custom02")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCustom02 {
				// Reads SymbologyType_Custom02 from the Java enum class.
				get {
					// The lookup needs both the field name and the descriptor, because JNI
					// identifies a static field by its class, name and type together.
					if (SymbologyType_Custom02_jfieldId == IntPtr.Zero)
						SymbologyType_Custom02_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Custom02", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The same class_ref is used for the lookup and the read. The ID is valid only
					// for the class it was resolved against.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Custom02_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_CustomNC']"
			[Register ("SymbologyType_CustomNC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeCustomNC {
				// Reads SymbologyType_CustomNC with the same lazy ID pattern.
				get {
					// After the first successful lookup, later calls skip GetStaticFieldID
					// entirely, leaving one JNI call per read.
					if (SymbologyType_CustomNC_jfieldId == IntPtr.Zero)
						SymbologyType_CustomNC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_CustomNC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Ownership of the local reference passes to GetObject here, so this getter
					// creates and frees no JNI references of its own.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_CustomNC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DB14']"
			[Register ("SymbologyType_DB14")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDB14 {
				// Reads SymbologyType_DB14, the base constant of the DB14 group.
				get {
					// The DB14 constants and their _CCA, _CCB and _CCC variants are separate Java
					// fields with separate cached IDs. Resolving DB14 does not resolve its
					// variants.
					if (SymbologyType_DB14_jfieldId == IntPtr.Zero)
						SymbologyType_DB14_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DB14", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Returns null only if the Java field itself is null; otherwise it returns the
					// wrapper for the object the field holds.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DB14_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DB14_CCA']"
			[Register ("SymbologyType_DB14_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDB14CCA {
				// Reads SymbologyType_DB14_CCA.
				get {
					// The lookup name keeps the underscore before CCA, which the C# property name
					// SymbologyTypeDB14CCA leaves out.
					if (SymbologyType_DB14_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_DB14_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DB14_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The field read goes through the cached ID, not the name, so renaming the C#
					// property does not affect it, but changing the string above would.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DB14_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DB14_CCB']"
			[Register ("SymbologyType_DB14_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDB14CCB {
				// Reads SymbologyType_DB14_CCB.
				get {
					// A wrong descriptor here would fail the lookup even if the name were right,
					// because JNI matches the declared type as well.
					if (SymbologyType_DB14_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_DB14_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DB14_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The GetObject call both converts the handle and releases it. Splitting the
					// two steps would mean releasing the local reference by hand.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DB14_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DB14_CCC']"
			[Register ("SymbologyType_DB14_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDB14CCC {
				// Reads SymbologyType_DB14_CCC.
				get {
					// Same lazy check as the other DB14 constants, keyed on this constant's own ID
					// field.
					if (SymbologyType_DB14_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_DB14_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DB14_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The returned wrapper refers to the Java object for this constant. Its
					// identity and equality are decided on the Java side, not by this getter.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DB14_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarExpanded']"
			[Register ("SymbologyType_DataBarExpanded")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarExpanded {
				// Reads SymbologyType_DataBarExpanded, the first of the DataBarExpanded group.
				get {
					// Resolved on first use only, so constants that callers never read never cost
					// a lookup.
					if (SymbologyType_DataBarExpanded_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarExpanded_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarExpanded", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Reads the current object from the Java static field on every call, through
					// the cached ID.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarExpanded_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarExpandedStacked']"
			[Register ("SymbologyType_DataBarExpandedStacked")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarExpandedStacked {
				// Reads SymbologyType_DataBarExpandedStacked, which is a separate Java field from
				// SymbologyType_DataBarExpanded.
				get {
					// The longer name shares the prefix "SymbologyType_DataBarExpanded", but JNI
					// matches names exactly, so the two lookups never resolve to each other.
					if (SymbologyType_DataBarExpandedStacked_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarExpandedStacked_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarExpandedStacked", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Hands the local reference to GetObject under TransferLocalRef, like every
					// getter here.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarExpandedStacked_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarExpandedStacked_CCA']"
			[Register ("SymbologyType_DataBarExpandedStacked_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarExpandedStackedCCA {
				// Reads SymbologyType_DataBarExpandedStacked_CCA.
				get {
					// The lookup string has underscores in two places, before "DataBar" and before
					// "CCA". The C# name SymbologyTypeDataBarExpandedStackedCCA drops both.
					if (SymbologyType_DataBarExpandedStacked_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarExpandedStacked_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarExpandedStacked_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// No conversion or validation follows the read. Whatever the Java field holds
					// is returned as a SymbologyType wrapper.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarExpandedStacked_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarExpandedStacked_CCB']"
			[Register ("SymbologyType_DataBarExpandedStacked_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarExpandedStackedCCB {
				// Reads SymbologyType_DataBarExpandedStacked_CCB.
				get {
					// This cached ID is independent of the _CCA and _CCC IDs, so each of the three
					// resolves on its own first read.
					if (SymbologyType_DataBarExpandedStacked_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarExpandedStacked_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarExpandedStacked_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Returns the wrapper for the Java object in that field.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarExpandedStacked_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarExpandedStacked_CCC']"
			[Register ("SymbologyType_DataBarExpandedStacked_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarExpandedStackedCCC {
				// Reads SymbologyType_DataBarExpandedStacked_CCC.
				get {
					// Follows the same check-then-lookup order as every getter in the class.
					if (SymbologyType_DataBarExpandedStacked_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarExpandedStacked_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarExpandedStacked_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The local reference is released inside GetObject, so calling this getter
					// many times leaves no extra JNI references behind.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarExpandedStacked_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarExpanded_CCA']"
			[Register ("SymbologyType_DataBarExpanded_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarExpandedCCA {
				// Reads SymbologyType_DataBarExpanded_CCA. Note that this belongs to the
				// DataBarExpanded group, not the Stacked one.
				get {
					// The name in the lookup string is "SymbologyType_DataBarExpanded_CCA",
					// without "Stacked". Mixing up the two families would silently return the
					// other constant.
					if (SymbologyType_DataBarExpanded_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarExpanded_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarExpanded_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Uses this property's own ID, not the one belonging to
					// SymbologyTypeDataBarExpandedStackedCCA.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarExpanded_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarExpanded_CCB']"
			[Register ("SymbologyType_DataBarExpanded_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarExpandedCCB {
				// Reads SymbologyType_DataBarExpanded_CCB.
				get {
					// Zero still means unresolved here, which holds because a successful lookup
					// never yields a zero ID.
					if (SymbologyType_DataBarExpanded_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarExpanded_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarExpanded_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Reads and wraps the current value of the Java field.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarExpanded_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarExpanded_CCC']"
			[Register ("SymbologyType_DataBarExpanded_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarExpandedCCC {
				// Reads SymbologyType_DataBarExpanded_CCC.
				get {
					// Resolved once per process through this static cache, then reused by every
					// later read.
					if (SymbologyType_DataBarExpanded_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarExpanded_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarExpanded_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// GetObject returns a SymbologyType because of its type argument, matching the
					// property's declared type.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarExpanded_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarLimited']"
			[Register ("SymbologyType_DataBarLimited")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarLimited {
				// Reads SymbologyType_DataBarLimited, the base of the DataBarLimited group.
				get {
					// The lookup runs against class_ref, the same class used by every other
					// constant here.
					if (SymbologyType_DataBarLimited_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarLimited_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarLimited", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Each call returns whatever the Java field holds at that moment. Nothing is
					// cached on the managed side except the ID.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarLimited_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarLimited_CCA']"
			[Register ("SymbologyType_DataBarLimited_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarLimitedCCA {
				// Reads SymbologyType_DataBarLimited_CCA.
				get {
					// A failed lookup leaves this ID at zero, so the next read of
					// SymbologyTypeDataBarLimitedCCA tries again.
					if (SymbologyType_DataBarLimited_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarLimited_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarLimited_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// TransferLocalRef is correct only because GetStaticObjectField returns a
					// local reference. A global reference would need a different ownership flag.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarLimited_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarLimited_CCB']"
			[Register ("SymbologyType_DataBarLimited_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarLimitedCCB {
				// Reads SymbologyType_DataBarLimited_CCB.
				get {
					// The name and descriptor strings must both stay in step with the Java
					// declaration.
					if (SymbologyType_DataBarLimited_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarLimited_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarLimited_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The field read and the wrapper conversion happen in one expression, so the
					// local handle never escapes this getter.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarLimited_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarLimited_CCC']"
			[Register ("SymbologyType_DataBarLimited_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarLimitedCCC {
				// Reads SymbologyType_DataBarLimited_CCC.
				get {
					// Same lazy ID resolution as the rest of the DataBarLimited group.
					if (SymbologyType_DataBarLimited_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarLimited_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarLimited_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Wraps the Java object for this constant and returns it.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarLimited_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarStacked']"
			[Register ("SymbologyType_DataBarStacked")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarStacked {
				// Reads SymbologyType_DataBarStacked, the base of the DataBarStacked group.
				get {
					// "SymbologyType_DataBarStacked" is not the same field as
					// "SymbologyType_DataBarExpandedStacked", and JNI will resolve only the exact
					// name given.
					if (SymbologyType_DataBarStacked_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarStacked_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarStacked", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Reads through this property's own cached ID.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarStacked_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarStacked_CCA']"
			[Register ("SymbologyType_DataBarStacked_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarStackedCCA {
				// Reads SymbologyType_DataBarStacked_CCA.
				get {
					// Resolved on the first read only.
					if (SymbologyType_DataBarStacked_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarStacked_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarStacked_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Returns the managed wrapper, or null if the Java field is null.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarStacked_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarStacked_CCB']"
			[Register ("SymbologyType_DataBarStacked_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarStackedCCB {
				// Reads SymbologyType_DataBarStacked_CCB.
				get {
					// The ID is cached per constant, so this lookup runs at most until it first
					// succeeds.
					if (SymbologyType_DataBarStacked_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarStacked_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarStacked_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Ownership of the local reference moves to GetObject.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarStacked_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataBarStacked_CCC']"
			[Register ("SymbologyType_DataBarStacked_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataBarStackedCCC {
				// Reads SymbologyType_DataBarStacked_CCC.
				get {
					// Same zero check that guards every lookup in this class.
					if (SymbologyType_DataBarStacked_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_DataBarStacked_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataBarStacked_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Each call returns the current field value as a SymbologyType.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataBarStacked_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DataMatrix']"
			[Register ("SymbologyType_DataMatrix")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDataMatrix {
				// Reads SymbologyType_DataMatrix.
				get {
					// A new constant added to this class needs its own ID field, its own check
					// like this one, and strings matching the Java field exactly.
					if (SymbologyType_DataMatrix_jfieldId == IntPtr.Zero)
						SymbologyType_DataMatrix_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DataMatrix", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The read depends on both the ID resolved above and class_ref.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DataMatrix_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_DutchPost']"
			[Register ("SymbologyType_DutchPost")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeDutchPost {
				// Reads SymbologyType_DutchPost.
				get {
					// The lookup name must match the Java field's capitalisation, since JNI names
					// are case-sensitive.
					if (SymbologyType_DutchPost_jfieldId == IntPtr.Zero)
						SymbologyType_DutchPost_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_DutchPost", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Returns the wrapper for this Java constant on every read.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_DutchPost_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_EAN13']"
			[Register ("SymbologyType_EAN13")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeEAN13 {
				// Reads SymbologyType_EAN13, the base of the EAN13 group.
				get {
					// "SymbologyType_EAN13" and "SymbologyType_EAN8" are separate fields with
					// separate IDs, even though they share a prefix.
					if (SymbologyType_EAN13_jfieldId == IntPtr.Zero)
						SymbologyType_EAN13_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_EAN13", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Each read is a fresh JNI field access through the cached ID.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_EAN13_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_EAN13_CCA']"
			[Register ("SymbologyType_EAN13_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeEAN13CCA {
				// Reads SymbologyType_EAN13_CCA.
				get {
					// Resolved independently of SymbologyTypeEAN13 and the other EAN13 variants.
					if (SymbologyType_EAN13_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_EAN13_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_EAN13_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The local reference is released by GetObject under TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_EAN13_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_EAN13_CCB']"
			[Register ("SymbologyType_EAN13_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeEAN13CCB {
				// Reads SymbologyType_EAN13_CCB.
				get {
					// Uses the same descriptor as every constant here, because all these fields
					// are declared with the SymbologyType type.
					if (SymbologyType_EAN13_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_EAN13_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_EAN13_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Returns the wrapped value of the Java field.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_EAN13_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_EAN13_CCC']"
			[Register ("SymbologyType_EAN13_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeEAN13CCC {
				// Reads SymbologyType_EAN13_CCC.
				get {
					// Lazy lookup, as in the other EAN13 getters.
					if (SymbologyType_EAN13_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_EAN13_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_EAN13_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Reads through this property's own cached ID and wraps the result.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_EAN13_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/nested-class[@name='SymbologyType']/field[@name='SymbologyType_EAN8']"
			[Register ("SymbologyType_EAN8")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeEAN8 {
				// Reads SymbologyType_EAN8, the last constant exposed here.
				get {
					// Resolved once and then reused, like every ID in this class.
					if (SymbologyType_EAN8_jfieldId == IntPtr.Zero)
						SymbologyType_EAN8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_EAN8", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Returns the SymbologyType wrapper for the Java field's current value.
					// Ownership of the local reference passes to GetObject.
					return global::Java.Lang.Object.GetObject<global::Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_EAN8_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
