// Stands in for the decoder plug-in's Android implementation: what the app calls is handed on to the decoder library
// (com.rensanor.CortexDecoderLibrary) through its binding, Com.Rensanor. What the app doesn't call keeps the answers of the
// plug-in's Forms-side part (no device).
using System;
using Com.Rensanor;
using Plugin.CortexDecoderUnifiedXF.Abstractions;

namespace Plugin.CortexDecoderUnifiedXF.Android
{
    public class CortexDecoderUnifiedXFImplementation : Plugin.CortexDecoderUnifiedXF.CortexDecoderUnifiedXFImplementation, ICortexDecoderUnifiedXF
    {
        private readonly CortexDecoderLibrary library = CortexDecoderLibrary.SharedObject(global::Android.App.Application.Context);
        private CDUnified_LicenseStatusCode licenseStatus = CDUnified_LicenseStatusCode.LicenseInvalid;
        private bool videoCapture;

        public CortexDecoderUnifiedXFImplementation() => library.SetCallback(new DecodeCallback(this));

        public new event EventHandler<DecodeEventArgs> decodeEvent;

        // The library answers with the status code the abstraction numbers (activated 0, expired 2, invalid 3).
        public new CDUnified_LicenseStatusCode SetLicenseKey(string licenseKey, string customerId)
            => licenseStatus = (CDUnified_LicenseStatusCode)library.SetLicenseKeyString(licenseKey, customerId);

        // The binding has no licence query: valid when the library activated the key it was last given.
        public new bool IsLicenseValid() => licenseStatus == CDUnified_LicenseStatusCode.LicenseActivated;

        public new void SetCharsetEncoding(CDUnified_CharsetEncoding charSet) => library.SetEncodingCharsetName(charSet switch
        {
            CDUnified_CharsetEncoding.CS_ASCII => "US-ASCII",
            CDUnified_CharsetEncoding.CS_ISO_8859_1 => "ISO-8859-1",
            CDUnified_CharsetEncoding.CS_UTF_8 => "UTF-8",
            CDUnified_CharsetEncoding.CS_UTF_16 => "UTF-16",
            CDUnified_CharsetEncoding.CS_UTF_16_BE => "UTF-16BE",
            _ => "UTF-16LE",
        });

        public new void SetBarcodeDecodeCnt(int barcodeCnt, bool matchExactly)
        {
            library.SetNumberOfBarcodesToDecode(barcodeCnt);
            library.SetExactlyNBarcodes(matchExactly);
        }

        public new void SetDecoderTimeLimitInMilliseconds(int ms) => library.DecoderTimeLimitInMilliseconds(ms);

        public new void EnablePlayBeepOnScan(bool enable) => library.EnableBeepPlayer(enable);

        public new void EnableVibrateOnScan(bool enable) => library.EnableVibrateOnScan(enable);

        public new void SetFocus(CDUnified_Focus focus) => library.SetFocus(CortexDecoderLibrary.Focus.ValueOf(focus.ToString()));

        public new void SetCameraType(CDUnified_CameraType cameraType)
            => library.SetCameraType(cameraType == CDUnified_CameraType.FrontCamera ? CortexDecoderLibrary.CameraType.FrontFacing : CortexDecoderLibrary.CameraType.BackFacing);

        public new void SetQRProperties(QRProperties settings)
        {
            var properties = new CortexDecoderLibrary.Symbologies.QRProperties
            {
                Enabled = settings.enabled,
                MirrorDecodingEnabled = settings.mirrorDecodingEnabled,
                Model1DecodingEnabled = settings.model1DecodingEnabled,
                Polarity = settings.polarity switch
                {
                    QRPolarityEnum.DarkOnLight => CortexDecoderLibrary.Symbologies.QRPropertiesPolarity.QRPropertiesPolarityDarkOnLight,
                    QRPolarityEnum.LightOnDark => CortexDecoderLibrary.Symbologies.QRPropertiesPolarity.QRPropertiesPolarityLightOnDark,
                    _ => CortexDecoderLibrary.Symbologies.QRPropertiesPolarity.QRPropertiesPolarityEither,
                },
            };
            properties.SaveProperties();
        }

        // The library's Data Matrix has extended rectangles for the abstraction's rectangular decoding.
        public new void SetDataMatrixProperties(DataMatrixProperties settings)
        {
            var properties = new CortexDecoderLibrary.Symbologies.DataMatrixProperties
            {
                Enabled = settings.enabled,
                MirrorDecodingEnabled = settings.mirrorDecodingEnabled,
                ExtendedRectEnabled = settings.rectangularDecodingEnabled,
                Polarity = settings.polarity switch
                {
                    DataMatrixPolarityEnum.DarkOnLight => CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity.DataMatrixPropertiesPolarityDarkOnLight,
                    DataMatrixPolarityEnum.LightOnDark => CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity.DataMatrixPropertiesPolarityLightOnDark,
                    _ => CortexDecoderLibrary.Symbologies.DataMatrixPropertiesPolarity.DataMatrixPropertiesPolarityEither,
                },
            };
            properties.SaveProperties();
        }

        public new void EnableDecoding(bool enable)
        {
            if (enable)
                library.StartDecoding();
            else
                library.StopDecoding();
        }

        public new void EnableVideoCapture(bool enable)
        {
            videoCapture = enable;
            if (enable)
                library.StartCameraPreview();
            else
                library.StopCameraPreview();
        }

        public new void SetIllumination(CDUnified_Illumination illumination) => library.SetTorch(illumination == CDUnified_Illumination.On);

        public new void CloseCamera() => library.CloseCamera();

        // The library lays its preview out for the display's orientation as the preview starts.
        public new void UpdatePreviewLayerOrientation()
        {
            if (!videoCapture)
                return;
            library.StopCameraPreview();
            library.StartCameraPreview();
        }

        // The library's callback: a code it decoded is raised as decodeEvent, its symbology named as the library names it. (The
        // binding's callback interface declares no method, and the library stand-in decodes nothing: nothing calls it here.)
        private sealed class DecodeCallback : Java.Lang.Object, CortexDecoderLibrary.ICortexDecoderLibraryCallback
        {
            private readonly CortexDecoderUnifiedXFImplementation owner;

            public DecodeCallback(CortexDecoderUnifiedXFImplementation owner) => this.owner = owner;

            public void Decoded(string data, CortexDecoderLibrary.SymbologyType symbology)
            {
                var name = CortexDecoderLibrary.StringFromSymbologyType(symbology);
                owner.decodeEvent?.Invoke(owner, new DecodeEventArgs(data, name, Enum.TryParse(name, out CDUnified_SymbologyType type) ? type : CDUnified_SymbologyType.UndefinedSymbology));
            }
        }
    }
}
