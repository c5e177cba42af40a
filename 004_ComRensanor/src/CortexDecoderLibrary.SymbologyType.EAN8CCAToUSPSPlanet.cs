/*
 * Exposes the constants of the Java enum SymbologyType, nested in CortexDecoderLibrary, as static
 * read-only properties on the managed peer class. Each getter works in two steps. On first use it
 * looks up the JNI field ID for its constant and keeps it in a static IntPtr that belongs to that
 * constant alone. It then reads the static field through class_ref and wraps the returned local
 * reference in a managed SymbologyType. No call order is required: any property may be read first,
 * and the getters share only class_ref, because only the field ID is cached and the Java object is
 * fetched again on every read.
 */
using System;
using Android.Runtime;

namespace Com.Rensanor
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']"
	public partial class CortexDecoderLibrary : global::Java.Lang.Object {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']"
		public sealed partial class SymbologyType : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_EAN8_CCA']"
			[Register ("SymbologyType_EAN8_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeEAN8CCA {
				// Getter for the EAN8_CCA constant. The Register attribute ties it to the Java
				// field named SymbologyType_EAN8_CCA, and JNI resolves that string, not the
				// managed property name.
				get {
					// IntPtr.Zero means the ID has not been looked up yet. A JNI field ID stays
					// valid while the Java class is loaded, so one lookup serves every later read.
					// If the lookup throws, the assignment never runs, the cache stays zero, and
					// the next read tries again.
					if (SymbologyType_EAN8_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_EAN8_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_EAN8_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// GetStaticObjectField returns a JNI local reference. TransferLocalRef hands
					// that reference to GetObject, which takes ownership and releases it, so the
					// caller must not delete it. The value is read from Java on each access rather
					// than stored, so there is no managed copy that can drift from Java.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_EAN8_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_EAN8_CCB']"
			[Register ("SymbologyType_EAN8_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeEAN8CCB {
				// Same pattern as EAN8_CCA. The cached ID is tied to the string
				// "SymbologyType_EAN8_CCB", so renaming the managed property changes nothing at
				// the JNI level, while editing that string changes which Java constant is read.
				get {
					// The lookup runs only while this constant's own cache holds zero. After one
					// successful read it is skipped for the life of the process.
					if (SymbologyType_EAN8_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_EAN8_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_EAN8_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Even with the ID cached, every read still makes one JNI call to fetch the
					// field and one call to map the handle to a managed wrapper.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_EAN8_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_EAN8_CCC']"
			[Register ("SymbologyType_EAN8_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeEAN8CCC {
				// The managed name SymbologyTypeEAN8CCC drops the underscores of the Java name
				// SymbologyType_EAN8_CCC. The string passed to GetStaticFieldID must keep them
				// exactly.
				get {
					// The descriptor uses JNI syntax: L and ; enclose a reference type, slashes
					// separate package parts, and $ comes before the nested class name
					// SymbologyType. If it does not match the field's declared type, the lookup
					// fails.
					if (SymbologyType_EAN8_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_EAN8_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_EAN8_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The generic argument decides the managed type of the result. It matches the
					// Java enum that the descriptor names, so the handle can be wrapped as
					// SymbologyType.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_EAN8_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_Extended']"
			[Register ("SymbologyType_Extended")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeExtended {
				// Reads the Java constant SymbologyType_Extended. Like every property in this
				// class it has only a getter, so managed code cannot replace the Java value
				// through it.
				get {
					// Each constant keeps its own cached ID. Looking up Extended does not fill in
					// any other constant's cache, so each one pays for its first lookup
					// separately.
					if (SymbologyType_Extended_jfieldId == IntPtr.Zero)
						SymbologyType_Extended_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Extended", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The local reference exists only for this call, and ownership passes to the
					// wrapper in the same expression, so no raw handle remains after the getter
					// returns.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Extended_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_GC']"
			[Register ("SymbologyType_GC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeGC {
				// Fetches the constant registered as SymbologyType_GC, through its own cache slot
				// and the shared class_ref.
				get {
					// This is a check-then-assign with no lock. Two threads reading at the same
					// moment may both perform the lookup, and both store the same ID for this
					// field.
					if (SymbologyType_GC_jfieldId == IntPtr.Zero)
						SymbologyType_GC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_GC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The first argument to GetStaticObjectField is class_ref, because static
					// fields are read from the class itself, not from an instance.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_GC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_GridMatrix']"
			[Register ("SymbologyType_GridMatrix")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeGridMatrix {
				// Maps to the Java field SymbologyType_GridMatrix by exact, case-sensitive name.
				// JNI would not accept a spelling such as SymbologyType_Gridmatrix.
				get {
					// The cache is filled here on the first read of GridMatrix and never cleared
					// afterwards.
					if (SymbologyType_GridMatrix_jfieldId == IntPtr.Zero)
						SymbologyType_GridMatrix_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_GridMatrix", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The same class_ref is used for both the ID lookup and the field read, so
					// both calls refer to one Java class.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_GridMatrix_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_HanXin']"
			[Register ("SymbologyType_HanXin")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeHanXin {
				// Reads SymbologyType_HanXin. The first access pays for the field-ID lookup, and
				// later accesses reuse the stored pointer.
				get {
					if (SymbologyType_HanXin_jfieldId == IntPtr.Zero)
						SymbologyType_HanXin_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_HanXin", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The returned object wraps the Java enum constant. Equality and other Java
					// behavior go through that Java object, not through a managed value.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_HanXin_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_HongKong2of5']"
			[Register ("SymbologyType_HongKong2of5")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeHongKong2of5 {
				// Getter for SymbologyType_HongKong2of5. Digits in the name are part of the Java
				// identifier and are passed to JNI unchanged.
				get {
					// Zero works as the marker because JNI does not hand back a zero field ID for
					// a field it found.
					if (SymbologyType_HongKong2of5_jfieldId == IntPtr.Zero)
						SymbologyType_HongKong2of5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_HongKong2of5", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// TransferLocalRef here means the same as in the other getters: the wrapper
					// owns and releases the reference that this call produced.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_HongKong2of5_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_IATA2of5']"
			[Register ("SymbologyType_IATA2of5")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeIATA2of5 {
				// Reads SymbologyType_IATA2of5. The managed and Java names differ only by the
				// underscore after SymbologyType.
				get {
					// The lookup needs both the field name and its type descriptor. If either one
					// differs from the Java class, the field is not found.
					if (SymbologyType_IATA2of5_jfieldId == IntPtr.Zero)
						SymbologyType_IATA2of5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_IATA2of5", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_IATA2of5_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_Interleaved2of5']"
			[Register ("SymbologyType_Interleaved2of5")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeInterleaved2of5 {
				// Getter for SymbologyType_Interleaved2of5, a separate constant with its own cache
				// from Straight2of5, Matrix2of5 and the other 2of5 entries.
				get {
					if (SymbologyType_Interleaved2of5_jfieldId == IntPtr.Zero)
						SymbologyType_Interleaved2of5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Interleaved2of5", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Each read asks Java for the current field value. Because Java enum constants
					// are fixed once the class is initialized, repeated reads refer to the same
					// Java object.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Interleaved2of5_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_JapanMail']"
			[Register ("SymbologyType_JapanMail")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeJapanMail {
				// Reads SymbologyType_JapanMail through the shared lazy-lookup pattern.
				get {
					// The cache assignment happens only when GetStaticFieldID returns normally, so
					// a failed lookup leaves zero and no partial state.
					if (SymbologyType_JapanMail_jfieldId == IntPtr.Zero)
						SymbologyType_JapanMail_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_JapanMail", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_JapanMail_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_KoreaPost']"
			[Register ("SymbologyType_KoreaPost")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeKoreaPost {
				// Getter for SymbologyType_KoreaPost. Its ID cache is separate, so the ID resolved
				// here is never used for another constant.
				get {
					if (SymbologyType_KoreaPost_jfieldId == IntPtr.Zero)
						SymbologyType_KoreaPost_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_KoreaPost", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The wrapper is created or found for the Java object behind the local
					// reference. No managed state about the constant is kept between calls.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_KoreaPost_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_MC']"
			[Register ("SymbologyType_MC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeMC {
				// Fetches the constant registered as SymbologyType_MC, in the same way as the
				// other getters.
				get {
					// The name string and the Register attribute both read SymbologyType_MC. If
					// they differed, the lookup would follow the string, not the attribute.
					if (SymbologyType_MC_jfieldId == IntPtr.Zero)
						SymbologyType_MC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_MC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_MC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_MPDF']"
			[Register ("SymbologyType_MPDF")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeMPDF {
				// Reads SymbologyType_MPDF, a Java constant separate from SymbologyType_PDF417
				// further down, with its own cache.
				get {
					if (SymbologyType_MPDF_jfieldId == IntPtr.Zero)
						SymbologyType_MPDF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_MPDF", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// Passing the wrong cached ID here would return another field's value. Each
					// getter therefore uses only the ID variable that matches its own name.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_MPDF_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_MSIPlessy']"
			[Register ("SymbologyType_MSIPlessy")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeMSIPlessy {
				// Getter for SymbologyType_MSIPlessy, which is distinct from SymbologyType_Plessy
				// further down.
				get {
					// Reads of one constant never populate another constant's cache, so MSIPlessy
					// and Plessy each do their own first lookup.
					if (SymbologyType_MSIPlessy_jfieldId == IntPtr.Zero)
						SymbologyType_MSIPlessy_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_MSIPlessy", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_MSIPlessy_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_Matrix2of5']"
			[Register ("SymbologyType_Matrix2of5")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeMatrix2of5 {
				// Reads SymbologyType_Matrix2of5. The ID is stored in its own static pointer on
				// first use.
				get {
					if (SymbologyType_Matrix2of5_jfieldId == IntPtr.Zero)
						SymbologyType_Matrix2of5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Matrix2of5", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// GetObject with TransferLocalRef consumes the handle, so reading this
					// property repeatedly does not build up local references.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Matrix2of5_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_NEC2of5']"
			[Register ("SymbologyType_NEC2of5")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeNEC2of5 {
				// Getter for SymbologyType_NEC2of5. As with every constant here, the managed name
				// is the Java name without the underscore.
				get {
					if (SymbologyType_NEC2of5_jfieldId == IntPtr.Zero)
						SymbologyType_NEC2of5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_NEC2of5", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_NEC2of5_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_PDF417']"
			[Register ("SymbologyType_PDF417")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypePDF417 {
				// Reads SymbologyType_PDF417, following the same lookup-then-read sequence as the
				// getters above.
				get {
					// The descriptor names the enum type, not a primitive, because the field holds
					// a SymbologyType object reference.
					if (SymbologyType_PDF417_jfieldId == IntPtr.Zero)
						SymbologyType_PDF417_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_PDF417", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_PDF417_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_Pharmacode']"
			[Register ("SymbologyType_Pharmacode")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypePharmacode {
				// Getter for SymbologyType_Pharmacode, with a lazily filled cache like the others.
				get {
					if (SymbologyType_Pharmacode_jfieldId == IntPtr.Zero)
						SymbologyType_Pharmacode_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Pharmacode", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The result is typed as SymbologyType so callers can pass it wherever the
					// bound API expects that enum.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Pharmacode_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_Plessy']"
			[Register ("SymbologyType_Plessy")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypePlessy {
				// Reads SymbologyType_Plessy. Its field ID is resolved separately from MSIPlessy.
				get {
					if (SymbologyType_Plessy_jfieldId == IntPtr.Zero)
						SymbologyType_Plessy_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Plessy", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Plessy_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_Pro1']"
			[Register ("SymbologyType_Pro1")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypePro1 {
				// Getter for SymbologyType_Pro1. The trailing digit is part of the Java field name
				// and must stay in both strings.
				get {
					if (SymbologyType_Pro1_jfieldId == IntPtr.Zero)
						SymbologyType_Pro1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Pro1", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Pro1_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_QR']"
			[Register ("SymbologyType_QR")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeQR {
				// Fetches the constant registered as SymbologyType_QR. QRMicro and QRModel1 below
				// are separate fields with separate caches.
				get {
					// Because the names are matched exactly, "SymbologyType_QR" resolves only this
					// field, never SymbologyType_QRMicro or SymbologyType_QRModel1.
					if (SymbologyType_QR_jfieldId == IntPtr.Zero)
						SymbologyType_QR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_QR", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_QR_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_QRMicro']"
			[Register ("SymbologyType_QRMicro")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeQRMicro {
				// Reads SymbologyType_QRMicro through its own cached field ID.
				get {
					if (SymbologyType_QRMicro_jfieldId == IntPtr.Zero)
						SymbologyType_QRMicro_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_QRMicro", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_QRMicro_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_QRModel1']"
			[Register ("SymbologyType_QRModel1")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeQRModel1 {
				// Getter for SymbologyType_QRModel1. The lookup runs on first access and is reused
				// afterwards.
				get {
					if (SymbologyType_QRModel1_jfieldId == IntPtr.Zero)
						SymbologyType_QRModel1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_QRModel1", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// As in every getter, the field is read through class_ref and the handle is
					// transferred to the returned wrapper.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_QRModel1_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_RoyalMail']"
			[Register ("SymbologyType_RoyalMail")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeRoyalMail {
				// Reads SymbologyType_RoyalMail, using the same lazy ID lookup.
				get {
					if (SymbologyType_RoyalMail_jfieldId == IntPtr.Zero)
						SymbologyType_RoyalMail_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_RoyalMail", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_RoyalMail_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_Straight2of5']"
			[Register ("SymbologyType_Straight2of5")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeStraight2of5 {
				// Getter for SymbologyType_Straight2of5, separate from the other 2of5 constants.
				get {
					if (SymbologyType_Straight2of5_jfieldId == IntPtr.Zero)
						SymbologyType_Straight2of5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Straight2of5", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Straight2of5_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_Telepen']"
			[Register ("SymbologyType_Telepen")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeTelepen {
				// Reads SymbologyType_Telepen, with the field ID cached after the first successful
				// lookup.
				get {
					if (SymbologyType_Telepen_jfieldId == IntPtr.Zero)
						SymbologyType_Telepen_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Telepen", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Telepen_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_Trioptic']"
			[Register ("SymbologyType_Trioptic")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeTrioptic {
				// Getter for SymbologyType_Trioptic, following the shared pattern.
				get {
					if (SymbologyType_Trioptic_jfieldId == IntPtr.Zero)
						SymbologyType_Trioptic_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_Trioptic", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_Trioptic_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_UPCA']"
			[Register ("SymbologyType_UPCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUPCA {
				// Reads the plain SymbologyType_UPCA constant. The three UPCA_CC variants that
				// follow are different Java fields.
				get {
					// "SymbologyType_UPCA" matches only this field, even though the names
					// SymbologyType_UPCA_CCA, _CCB and _CCC begin with the same text.
					if (SymbologyType_UPCA_jfieldId == IntPtr.Zero)
						SymbologyType_UPCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_UPCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_UPCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_UPCA_CCA']"
			[Register ("SymbologyType_UPCA_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUPCACCA {
				// Maps SymbologyTypeUPCACCA to SymbologyType_UPCA_CCA. Removing both underscores
				// from the Java name gives the managed name.
				get {
					// This constant's cache is filled here and is independent of the plain UPCA
					// cache.
					if (SymbologyType_UPCA_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_UPCA_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_UPCA_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_UPCA_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_UPCA_CCB']"
			[Register ("SymbologyType_UPCA_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUPCACCB {
				// Getter for SymbologyType_UPCA_CCB, with the same lookup and read steps as
				// UPCA_CCA.
				get {
					if (SymbologyType_UPCA_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_UPCA_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_UPCA_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_UPCA_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_UPCA_CCC']"
			[Register ("SymbologyType_UPCA_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUPCACCC {
				// Reads SymbologyType_UPCA_CCC through its own cached field ID.
				get {
					if (SymbologyType_UPCA_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_UPCA_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_UPCA_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_UPCA_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_UPCE']"
			[Register ("SymbologyType_UPCE")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUPCE {
				// Getter for the plain SymbologyType_UPCE constant. The CC variants below use
				// separate fields.
				get {
					if (SymbologyType_UPCE_jfieldId == IntPtr.Zero)
						SymbologyType_UPCE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_UPCE", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_UPCE_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_UPCE_CCA']"
			[Register ("SymbologyType_UPCE_CCA")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUPCECCA {
				// Reads SymbologyType_UPCE_CCA. The managed name SymbologyTypeUPCECCA drops the
				// two underscores.
				get {
					if (SymbologyType_UPCE_CCA_jfieldId == IntPtr.Zero)
						SymbologyType_UPCE_CCA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_UPCE_CCA", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_UPCE_CCA_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_UPCE_CCB']"
			[Register ("SymbologyType_UPCE_CCB")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUPCECCB {
				// Getter for SymbologyType_UPCE_CCB, resolved and cached on its first read.
				get {
					if (SymbologyType_UPCE_CCB_jfieldId == IntPtr.Zero)
						SymbologyType_UPCE_CCB_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_UPCE_CCB", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_UPCE_CCB_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_UPCE_CCC']"
			[Register ("SymbologyType_UPCE_CCC")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUPCECCC {
				// Reads SymbologyType_UPCE_CCC, using the same pattern as the UPCA_CC getters.
				get {
					if (SymbologyType_UPCE_CCC_jfieldId == IntPtr.Zero)
						SymbologyType_UPCE_CCC_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_UPCE_CCC", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_UPCE_CCC_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_UPU']"
			[Register ("SymbologyType_UPU")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUPU {
				// Getter for SymbologyType_UPU, with its own lazily filled ID cache.
				get {
					if (SymbologyType_UPU_jfieldId == IntPtr.Zero)
						SymbologyType_UPU_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_UPU", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_UPU_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_USPSIntelligentMail']"
			[Register ("SymbologyType_USPSIntelligentMail")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUSPSIntelligentMail {
				// Reads SymbologyType_USPSIntelligentMail. The long name is passed to JNI exactly
				// as written.
				get {
					if (SymbologyType_USPSIntelligentMail_jfieldId == IntPtr.Zero)
						SymbologyType_USPSIntelligentMail_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_USPSIntelligentMail", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The value is still read from Java on every access. Only the field ID
					// resolved above is reused.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_USPSIntelligentMail_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.rensanor']/class[@name='CortexDecoderLibrary']/enum[@name='SymbologyType']/field[@name='SymbologyType_USPSPlanet']"
			[Register ("SymbologyType_USPSPlanet")]
			public static global::Com.Rensanor.CortexDecoderLibrary.SymbologyType SymbologyTypeUSPSPlanet {
				// Getter for SymbologyType_USPSPlanet, which uses the same lazy lookup and read as
				// every other constant here.
				get {
					if (SymbologyType_USPSPlanet_jfieldId == IntPtr.Zero)
						SymbologyType_USPSPlanet_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SymbologyType_USPSPlanet", "Lcom/rensanor/CortexDecoderLibrary$SymbologyType;");
					// The returned wrapper owns the local reference that this read produced, just
					// as in each getter above.
					return global::Java.Lang.Object.GetObject<Com.Rensanor.CortexDecoderLibrary.SymbologyType> (JNIEnv.GetStaticObjectField (class_ref, SymbologyType_USPSPlanet_jfieldId), JniHandleOwnership.TransferLocalRef);
				}
			}
		}
	}
}
