/*
 * Defines the cross-platform decoder contract: results arrive through decodeEvent as
 * DecodeEventArgs, while the methods configure the camera, decoder limits, scan feedback, overlays
 * and per-symbology settings. Callers pass the enum and settings classes from this namespace. The
 * support queries, such as IsCameraTypeSupported, IsFocusModeSupported and IsResolutionSupported,
 * take the same enum values that their matching setters accept.
 */
using System;

namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public interface ICortexDecoderUnifiedXF
	{
		// Events
		event EventHandler<DecodeEventArgs> decodeEvent;

		// Methods
		void AddBarcodeOverlays(BarcodeRects br, string rgbHexString, float lineWidth);
		void CloseCamera();
		void EnableDecoding(bool enable);
		void EnableImageCapture(bool enable);
		void EnableLowContrastDecoding(bool enable);
		void EnablePlayBeepOnScan(bool enable);
		void EnableVibrateOnScan(bool enable);
		void EnableVideoCapture(bool enable);
		/// <summary>
		/// Returns a System.Version, unlike the other version getters, which return strings.
		/// </summary>
		Version GetPlatformVersionNumber();
		string GetAppVersion();
		string GetDecoderVersion();
		string GetLibraryVersion();
		string GetSDKVersion();
		/// <summary>
		/// Returns outlines in the BarcodeRects shape that AddBarcodeOverlays accepts, so one can
		/// feed the other.
		/// </summary>
		BarcodeRects GetScannedBarcodeRectangles();
		bool IsCameraTypeSupported(CDUnified_CameraType cameraType);
		/// <summary>
		/// Takes a camera type, whereas IsFocusModeSupported takes a CDUnified_Focus value.
		/// </summary>
		bool IsFocusAvailable(CDUnified_CameraType cameraType);
		bool IsFocusModeSupported(CDUnified_Focus focus);
		bool IsIlluminationAvailable();
		bool IsIlluminationSupported(CDUnified_Illumination illumination);
		bool IsLicenseValid();
		bool IsResolutionSupported(CDUnified_Resolution resolution);
		void RemoveBarcodeOverlays();
		void SaveImageToAlbum();
		void SetBarcodeDecodeCnt(int barcodeCnt, bool matchExactly);
		/// <summary>
		/// Takes CDUnified_CameraType, not the CameraOptions enum that CameraPreview binds.
		/// </summary>
		void SetCameraType(CDUnified_CameraType cameraType);
		void SetCharsetEncoding(CDUnified_CharsetEncoding charSet);
		void SetDecoderTimeLimitInMilliseconds(int ms);
		void SetDecoderToleranceLevel(int toleranceLevel);
		void SetFocus(CDUnified_Focus focus);
		void SetIllumination(CDUnified_Illumination illumination);
		/// <summary>
		/// This is the only setter that returns a value; compare it with
		/// CDUnified_LicenseStatusCode, whose members are 0, 2 and 3.
		/// </summary>
		CDUnified_LicenseStatusCode SetLicenseKey(string licenseKey, string customerId);
		void SetResolution(CDUnified_Resolution resolution);
		void UpdatePreviewLayerOrientation();

		//symbology setting functions
		void SetAustraliaPostProperties(AustraliaPostProperties settings);
		/// <summary>
		/// Each setter takes a whole settings object, so any field the caller leaves unset carries
		/// its class initializer default, such as polarity Either or
		/// outputStartStopCharactersEnabled true.
		/// </summary>
		void SetAztecProperties(AztecProperties settings);
		void SetCanadaPostProperties(CanadaPostProperties settings);
		void SetCodabarProperties(CodabarProperties settings);
		void SetCodablockFProperties(CodablockFProperties settings);
		void SetCode11Properties(Code11Properties settings);
		void SetCode128Properties(Code128Properties settings);
		void SetCode32Properties(Code32Properties settings);
		void SetCode39Properties(Code39Properties settings);
		void SetCode49Properties(Code49Properties settings);
		void SetCode93Properties(Code93Properties settings);
		void SetDataMatrixProperties(DataMatrixProperties settings);
		void SetDutchPostProperties(DutchPostProperties settings);
		void SetEAN13Properties(EAN13Properties settings);
		void SetEAN8Properties(EAN8Properties settings);
		void SetGridMatrixProperties(GridMatrixProperties settings);
		/// <summary>
		/// One call covers every GS1 Databar variant and its composites, which
		/// CDUnified_SymbologyType lists as separate values.
		/// </summary>
		void SetGS1DatabarProperties(GS1DatabarProperties settings);
		void SetHanXinProperties(HanXinProperties settings);
		void SetHongKong2of5Properties(HongKong2of5Properties settings);
		void SetIATA2of5Properties(IATA2of5Properties settings);
		void SetInterleaved2of5Properties(Interleaved2of5Properties settings);
		void SetJapanPostProperties(JapanPostProperties settings);
		void SetKoreaPostProperties(KoreaPostProperties settings);
		void SetMatrix2of5Properties(Matrix2of5Properties settings);
		void SetMaxiCodeProperties(MaxiCodeProperties settings);
		void SetMicroPDF417Properties(MicroPDF417Properties settings);
		void SetMicroQRProperties(MicroQRProperties settings);
		void SetMSIPlesseyProperties(MSIPlesseyProperties settings);
		void SetNEC2of5Properties(NEC2of5Properties settings);
		void SetPDF417Properties(PDF417Properties settings);
		void SetPlesseyProperties(PlesseyProperties settings);
		void SetQRProperties(QRProperties settings);
		void SetRoyalMailProperties(RoyalMailProperties settings);
		void SetStraight2of5Properties(Straight2of5Properties settings);
		void SetTelepenProperties(TelepenProperties settings);
		void SetTriopticProperties(TriopticProperties settings);
		void SetUPCAProperties(UPCAProperties settings);
		void SetUPCEProperties(UPCEProperties settings);
		void SetUPUProperties(UPUProperties settings);
		void SetUSPSIntelligentMailProperties(USPSIntelligentMailProperties settings);
		void SetUSPSPlanetProperties(USPSPlanetProperties settings);
		void SetUSPSPostnetProperties(USPSPostnetProperties settings);
	};
}
