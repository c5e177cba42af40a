// Stands in for the Cortex decoder plug-in's Forms-side part: CrossCortexDecoderUnifiedXF.Current is the implementation of the
// plug-in's Android part (stubs/Plugin.CortexDecoderUnifiedXF.Android) where the app carries it, as the Android start's
// RentaNia.Droid does. Without it, this implementation: the decoder is a device (a camera and a licensed library), so here
// there is no camera and nothing is decoded. The licence always refuses: SetLicenseKey answers LicenseInvalid and
// IsLicenseValid false, whatever key is given.
using System;
using Plugin.CortexDecoderUnifiedXF.Abstractions;

namespace Plugin.CortexDecoderUnifiedXF
{
    public static class CrossCortexDecoderUnifiedXF
    {
        public static ICortexDecoderUnifiedXF Current { get; } = Type.GetType("Plugin.CortexDecoderUnifiedXF.Android.CortexDecoderUnifiedXFImplementation, Plugin.CortexDecoderUnifiedXF.Android", false) is Type android
            ? (ICortexDecoderUnifiedXF)Activator.CreateInstance(android)
            : new CortexDecoderUnifiedXFImplementation();
    }

    public class CortexDecoderUnifiedXFImplementation : ICortexDecoderUnifiedXF
    {
        // Never raised: no camera, and no licence to decode with.
        public event EventHandler<DecodeEventArgs> decodeEvent { add { } remove { } }

        public CDUnified_LicenseStatusCode SetLicenseKey(string licenseKey, string customerId) => CDUnified_LicenseStatusCode.LicenseInvalid;

        /// <summary>
        /// This and every other void member here ignore their arguments and do nothing, where the
        /// plug-in drives the camera, the barcode overlays or the decoder's per-symbology settings.
        /// </summary>
        public void AddBarcodeOverlays(BarcodeRects br, string rgbHexString, float lineWidth) { }
        public void CloseCamera() { }
        public void EnableDecoding(bool enable) { }
        public void EnableImageCapture(bool enable) { }
        public void EnableLowContrastDecoding(bool enable) { }
        public void EnablePlayBeepOnScan(bool enable) { }
        public void EnableVibrateOnScan(bool enable) { }
        public void EnableVideoCapture(bool enable) { }
        /// <summary>
        /// Version 0.0 here and the empty strings below stand where the plug-in reports the
        /// platform, app, decoder, library and SDK versions.
        /// </summary>
        public Version GetPlatformVersionNumber() => new Version(0, 0);
        public string GetAppVersion() => string.Empty;
        public string GetDecoderVersion() => string.Empty;
        public string GetLibraryVersion() => string.Empty;
        public string GetSDKVersion() => string.Empty;
        public BarcodeRects GetScannedBarcodeRectangles() => default(BarcodeRects);
        /// <summary>
        /// This and each capability query below answer false whatever they are asked, where the
        /// plug-in reports what the device's camera actually offers.
        /// </summary>
        public bool IsCameraTypeSupported(CDUnified_CameraType cameraType) => false;
        public bool IsFocusAvailable(CDUnified_CameraType cameraType) => false;
        public bool IsFocusModeSupported(CDUnified_Focus focus) => false;
        public bool IsIlluminationAvailable() => false;
        public bool IsIlluminationSupported(CDUnified_Illumination illumination) => false;
        public bool IsLicenseValid() => false;
        public bool IsResolutionSupported(CDUnified_Resolution resolution) => false;
        public void RemoveBarcodeOverlays() { }
        public void SaveImageToAlbum() { }
        public void SetBarcodeDecodeCnt(int barcodeCnt, bool matchExactly) { }
        public void SetCameraType(CDUnified_CameraType cameraType) { }
        public void SetCharsetEncoding(CDUnified_CharsetEncoding charSet) { }
        public void SetDecoderTimeLimitInMilliseconds(int ms) { }
        public void SetDecoderToleranceLevel(int toleranceLevel) { }
        public void SetFocus(CDUnified_Focus focus) { }
        public void SetIllumination(CDUnified_Illumination illumination) { }
        public void SetResolution(CDUnified_Resolution resolution) { }
        public void UpdatePreviewLayerOrientation() { }
        public void SetAustraliaPostProperties(AustraliaPostProperties settings) { }
        public void SetAztecProperties(AztecProperties settings) { }
        public void SetCanadaPostProperties(CanadaPostProperties settings) { }
        public void SetCodabarProperties(CodabarProperties settings) { }
        public void SetCodablockFProperties(CodablockFProperties settings) { }
        public void SetCode11Properties(Code11Properties settings) { }
        public void SetCode128Properties(Code128Properties settings) { }
        public void SetCode32Properties(Code32Properties settings) { }
        public void SetCode39Properties(Code39Properties settings) { }
        public void SetCode49Properties(Code49Properties settings) { }
        public void SetCode93Properties(Code93Properties settings) { }
        public void SetDataMatrixProperties(DataMatrixProperties settings) { }
        public void SetDutchPostProperties(DutchPostProperties settings) { }
        public void SetEAN13Properties(EAN13Properties settings) { }
        public void SetEAN8Properties(EAN8Properties settings) { }
        public void SetGridMatrixProperties(GridMatrixProperties settings) { }
        public void SetGS1DatabarProperties(GS1DatabarProperties settings) { }
        public void SetHanXinProperties(HanXinProperties settings) { }
        public void SetHongKong2of5Properties(HongKong2of5Properties settings) { }
        public void SetIATA2of5Properties(IATA2of5Properties settings) { }
        public void SetInterleaved2of5Properties(Interleaved2of5Properties settings) { }
        public void SetJapanPostProperties(JapanPostProperties settings) { }
        public void SetKoreaPostProperties(KoreaPostProperties settings) { }
        public void SetMatrix2of5Properties(Matrix2of5Properties settings) { }
        public void SetMaxiCodeProperties(MaxiCodeProperties settings) { }
        public void SetMicroPDF417Properties(MicroPDF417Properties settings) { }
        public void SetMicroQRProperties(MicroQRProperties settings) { }
        public void SetMSIPlesseyProperties(MSIPlesseyProperties settings) { }
        public void SetNEC2of5Properties(NEC2of5Properties settings) { }
        public void SetPDF417Properties(PDF417Properties settings) { }
        public void SetPlesseyProperties(PlesseyProperties settings) { }
        public void SetQRProperties(QRProperties settings) { }
        public void SetRoyalMailProperties(RoyalMailProperties settings) { }
        public void SetStraight2of5Properties(Straight2of5Properties settings) { }
        public void SetTelepenProperties(TelepenProperties settings) { }
        public void SetTriopticProperties(TriopticProperties settings) { }
        public void SetUPCAProperties(UPCAProperties settings) { }
        public void SetUPCEProperties(UPCEProperties settings) { }
        public void SetUPUProperties(UPUProperties settings) { }
        public void SetUSPSIntelligentMailProperties(USPSIntelligentMailProperties settings) { }
        public void SetUSPSPlanetProperties(USPSPlanetProperties settings) { }
        public void SetUSPSPostnetProperties(USPSPostnetProperties settings) { }
    }
}
