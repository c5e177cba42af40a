/*
 * Names each symbology that DecodeEventArgs can report as symbologyType, including composite
 * variants that have no setter of their own in the interface.
 */
namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	//Enumerated list of all available decoder symbology
	public enum CDUnified_SymbologyType
	{
		/// <summary>
		/// Values count up implicitly from zero, so inserting a member renumbers every member after
		/// it.
		/// </summary>
		AustraliaPost,
		Aztec,
		BC412,
		CanadaPost,
		Codabar,
		CodablockF,
		Code11,
		Code128,
		/// <summary>
		/// The _CCA, _CCB and _CCC composite forms are separate result types beside their linear
		/// code.
		/// </summary>
		Code128_CCA,
		Code128_CCB,
		Code128_CCC,
		Code32,
		Code39,
		Code49,
		Code93,
		DataMatrix,
		DutchPost,
		EAN13,
		EAN13_CCA,
		EAN13_CCB,
		EAN13_CCC,
		EAN8,
		EAN8_CCA,
		EAN8_CCB,
		EAN8_CCC,
		GridMatrix,
		GS1Databar,
		GS1Databar_CCA,
		GS1Databar_CCB,
		GS1Databar_CCC,
		GS1DatabarExpanded,
		GS1DatabarExpanded_CCA,
		GS1DatabarExpanded_CCB,
		GS1DatabarExpanded_CCC,
		GS1DatabarExpandedStacked,
		GS1DatabarExpandedStacked_CCA,
		GS1DatabarExpandedStacked_CCB,
		GS1DatabarExpandedStacked_CCC,
		GS1DatabarLimited,
		GS1DatabarLimited_CCA,
		GS1DatabarLimited_CCB,
		GS1DatabarLimited_CCC,
		GS1DatabarStacked,
		GS1DatabarStacked_CCA,
		GS1DatabarStacked_CCB,
		GS1DatabarStacked_CCC,
		HanXin,
		HongKong2of5,
		IATA2of5,
		Interleaved2of5,
		JapanPost,
		KoreaPost,
		Matrix2of5,
		MaxiCode,
		MicroPDF417,
		MicroQR,
		MSIPlessey,
		NEC2of5,
		PDF417,
		Pharmacode,
		Plessey,
		QR,
		RoyalMail,
		Straight2of5,
		Telepen,
		Trioptic,
		UPCA,
		UPCA_CCA,
		UPCA_CCB,
		UPCA_CCC,
		UPCE,
		UPCE_CCA,
		UPCE_CCB,
		UPCE_CCC,
		UPU,
		USPSIntelligentMail,
		USPSPlanet,
		USPSPosnet,
		/// <summary>
		/// As the last member after 78 named symbologies, its implicit value is 78.
		/// </summary>
		UndefinedSymbology,
	};
}
