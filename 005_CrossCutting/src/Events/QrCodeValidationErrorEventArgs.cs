/*
 * Error payload for a failed QR code check, naming the penetration and the scanned code alongside
 * the ErrorState.
 */
using CrossCutting.Enums;

namespace CrossCutting.Events
{
    public class QrCodeValidationErrorEventArgs : ErrorEventArgs
    {
        public QrCodeValidationErrorEventArgs(string penetrationName, string qrCode, ErrorState error) : base(error)
        {
            PenetrationName = penetrationName;
            QrCode = qrCode;
        }


        public string PenetrationName { get; }

        public string QrCode { get; }
    }
}
