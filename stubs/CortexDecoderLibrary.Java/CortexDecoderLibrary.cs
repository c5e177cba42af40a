// Stands in for the decoder library's Java side, com.rensanor.CortexDecoderLibrary (what 004_ComRensanor's binding calls through
// JNI): a device library (the camera, and a decoder that runs under a licence), so a plain stand-in. It refuses every licence,
// whatever key is given: there is no valid licence here. It keeps the settings it is given. It has no camera: its preview is an
// empty view and it decodes nothing, so its callback is never called. Classes and members are named as the binding calls them
// (Java names: com/rensanor/CortexDecoderLibrary$Symbologies$QRProperties is CortexDecoderLibrary.Symbologies.QRProperties);
// only the members the app reaches.
using System.Diagnostics;
using Android.Content;
using Android.Views;

namespace com.rensanor
{
    public class CortexDecoderLibrary
    {
        // SetLicenseKeyString's answer for a refused licence (the status the plug-in reads as LicenseInvalid).
        private const int LicenseInvalid = 3;

        private static CortexDecoderLibrary shared;

        private readonly Context context;
        private View preview;

        private CortexDecoderLibrary(Context context) => this.context = context;

        // The settings it was given, as last set.
        public string licenseKey, customerId, encodingCharsetName;
        public int numberOfBarcodesToDecode, timeLimitInMilliseconds;
        public bool exactlyNBarcodes, beepPlayer, vibrateOnScan, torch, decoding, cameraPreview;
        public Focus focus;
        public CameraType cameraType;
        public object callback;

        public static CortexDecoderLibrary sharedObject(Context context) => shared ??= new CortexDecoderLibrary(context);

        public int SetLicenseKeyString(string licenseKey, string customerId)
        {
            this.licenseKey = licenseKey;
            this.customerId = customerId;
            Trace.WriteLine("com.rensanor.CortexDecoderLibrary (stand-in): licence refused, no licence is valid here");
            return LicenseInvalid;
        }

        public void setEncodingCharsetName(string name) => encodingCharsetName = name;
        public void setNumberOfBarcodesToDecode(int count) => numberOfBarcodesToDecode = count;
        public void setExactlyNBarcodes(bool exactly) => exactlyNBarcodes = exactly;
        public void decoderTimeLimitInMilliseconds(int milliseconds) => timeLimitInMilliseconds = milliseconds;
        public void enableBeepPlayer(bool enable) => beepPlayer = enable;
        public void enableVibrateOnScan(bool enable) => vibrateOnScan = enable;
        public void setTorch(bool on) => torch = on;
        public void setCallback(object callback) => this.callback = callback;
        public void startDecoding() => decoding = true;
        public void stopDecoding() => decoding = false;
        public void startCameraPreview() => cameraPreview = true;
        public void stopCameraPreview() => cameraPreview = false;
        public void closeCamera() => cameraPreview = false;

        public bool setFocus(Focus focus)
        {
            this.focus = focus;
            return true;
        }

        public bool setCameraType(CameraType type)
        {
            cameraType = type;
            return true;
        }

        public View getCameraPreview() => preview ??= new View(context);

        public enum Focus { Auto, NearFixed, FarFixed }

        public enum CameraType { BackFacing, FrontFacing }

        public class Symbologies
        {
            // The properties each symbology was last saved with.
            public static QRProperties qr;
            public static DataMatrixProperties dataMatrix;

            public class QRProperties
            {
                public bool enabled, mirrorDecodingEnabled, model1DecodingEnabled;
                public QRPropertiesPolarity polarity;

                public void saveProperties() => qr = this;
            }

            public enum QRPropertiesPolarity { QRPropertiesPolarity_DarkOnLight, QRPropertiesPolarity_LightOnDark, QRPropertiesPolarity_Either }

            public class DataMatrixProperties
            {
                public bool enabled, extendedRectEnabled, mirrorDecodingEnabled;
                public DataMatrixPropertiesPolarity polarity;

                public void saveProperties() => dataMatrix = this;
            }

            public enum DataMatrixPropertiesPolarity { DataMatrixPropertiesPolarity_DarkOnLight, DataMatrixPropertiesPolarity_LightOnDark, DataMatrixPropertiesPolarity_Either }
        }
    }
}
