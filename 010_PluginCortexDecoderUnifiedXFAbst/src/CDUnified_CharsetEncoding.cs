/*
 * Lists the character sets that SetCharsetEncoding can select for decoded text.
 */
namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public enum CDUnified_CharsetEncoding
	{
		CS_ASCII,
		CS_ISO_8859_1,
		CS_UTF_8,
		CS_UTF_16,
		CS_UTF_16_BE,
		CS_UTF_16_LE
	};
}
