using System;

namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	/// <summary>
	/// The single-result properties always mirror element 0 of the multi arrays, so a consumer that
	/// reads only decodeData still sees the first code.
	/// </summary>
	public class DecodeEventArgs : EventArgs
	{
		// Returns a single decoded barcode, typically called when the API is processing a single barcode
		public string decodeData { get; set; }
		/// <summary>
		/// Free-text symbology name as reported by the decoder, kept beside the enum so names
		/// without a matching member are not lost.
		/// </summary>
		public string symbologyStr { get; set; }
		public CDUnified_SymbologyType symbologyType { get; set; }

		// Returns an array of decoded barcodes, typically called when the API is processing multiple barcodes
		public int multiBarcodeCnt = 0;
		/// <summary>
		/// The three multi arrays are parallel: index i of each describes the same barcode.
		/// </summary>
		public string [] multiDecodeData { get; set; }
		public string [] multiSymbologyStr { get; set; }
		public CDUnified_SymbologyType [] multiSymbologyType { get; set; }

		/// <summary>
		/// Wraps one result in one-element arrays so callers can read either form; multiBarcodeCnt
		/// is always 1 here.
		/// </summary>
		public DecodeEventArgs(string data, string symStr, CDUnified_SymbologyType symType)
		{
			// Decoding a single barcode
			decodeData = data;
			symbologyStr = symStr;
			symbologyType = symType;

			// There is one decoded barcode
			multiBarcodeCnt = 1;
			multiDecodeData = new string[1];
			multiDecodeData[0] = data;
			multiSymbologyStr = new string[1];
			multiSymbologyStr[0] = symStr;
			multiSymbologyType = new CDUnified_SymbologyType[1];
			multiSymbologyType[0] = symType;
		}

		/// <summary>
		/// Expects three arrays of equal, non-zero length; an empty array throws
		/// IndexOutOfRangeException at element 0, and a null array throws NullReferenceException.
		/// </summary>
		public DecodeEventArgs(string [] data, string [] symStr, CDUnified_SymbologyType [] symType)
		{
			// Decoding multiple barcodes
			decodeData = data[0];
			symbologyStr = symStr[0];
			symbologyType = symType[0];

			// There is one or more decoded barcodes
			multiDecodeData = data;
			multiSymbologyStr = symStr;
			multiSymbologyType = symType;
			// The count follows data alone; shorter symStr or symType arrays are not detected
			// here.
			multiBarcodeCnt = data.Length;
		}
	};
}
