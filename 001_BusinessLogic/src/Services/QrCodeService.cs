/*
 * Validates QR codes for penetrations in two forms: a full scanned value made of a fixed prefix
 * followed by a code, and the bare code stored on a penetration. A bare code is valid when it is
 * exactly CharsCount ASCII letters or digits. ValidateAndGetQrCodeValue strips the prefix from a
 * full scan, ValidateQrCode checks a stored code, and ValidateQrCodeForMixed uses the penetration
 * repository to catch conflicts when one QR code is shared by several penetrations. Failures that
 * need a message are queued on the notification queue.
 */
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Extensions;
using CrossCutting.Interfaces;
using DataAccess.Database.Repositories;
using Models;

namespace BusinessLogic.Services
{
    public class QrCodeService : IQrCodeService
    {
        private const string QrCodePattern = "http://quasadex-dm.elteza.com/qrc/";
        private const string qrRegexExpression = "^[a-zA-Z0-9]*$";
        private readonly INotificationQueue notificationQueue;
        private readonly IPenetrationRepository penetrationRepository;

        public QrCodeService(
            INotificationQueue notificationQueue,
            IPenetrationRepository penetrationRepository)
        {
            this.notificationQueue = notificationQueue;
            this.penetrationRepository = penetrationRepository;
        }

        public string QrCodeUrl => QrCodePattern;

        public string QrRegexExpression => qrRegexExpression;

        /// <summary>
        /// The fixed length of a bare code; IsQrRightLength requires exactly this many characters.
        /// </summary>
        public int CharsCount => 12;

        /// <summary>
        /// Returns the bare code for a valid full scan and string.Empty otherwise; nothing is
        /// queued when the scan is rejected.
        /// </summary>
        public string ValidateAndGetQrCodeValue(string fullQrCode)
        {
            var qrCodeValue = string.Empty;
            if (this.ValidateFullQrCode(fullQrCode))
            {
                qrCodeValue = fullQrCode.Replace(QrCodePattern, string.Empty);
            }

            return qrCodeValue;
        }

        /// <summary>
        /// A blank code is accepted. A code containing anything other than ASCII letters and digits
        /// fails with nothing queued, while a wrong length also queues QrCodeLengthError. For
        /// example, "ABC123DEF456" passes, "ABC123" queues the length error, and "ABC-123DEF45"
        /// fails silently.
        /// </summary>
        public bool ValidateQrCode(string qrCode)
        {
            var isValid = false;

            if (string.IsNullOrWhiteSpace(qrCode))
            {
                isValid = true;
            }
            else if (!qrCode.IsMatching(qrRegexExpression))
            {
                isValid = false;
            }
            else if (!this.IsQrRightLength(qrCode))
            {
                this.notificationQueue.SetError(ErrorState.QrCodeLengthError);
            }
            else
            {
                isValid = true;
            }

            return isValid;
        }

        public async Task<bool> ValidateQrCodeForMixed(PenetrationEntity penetration, string qrCode)
        {
            var currentQrCode = penetration.QrCode;
            // An unchanged code passes without any lookups; the comparison is ordinal and
            // case-sensitive, so a change of letter case counts as a new code.
            if (string.Equals(qrCode, currentQrCode))
            {
                return true;
            }

            var existingForAnotherPenetrations = await this.penetrationRepository.GetPenetrationsByQrCode(
                penetration.ProjectId,
                penetration.CategoryId,
                qrCode).ConfigureAwait(false);

            // Only the first existing match decides the message: if all three hierarchy level ids
            // match, the mixed-penetration error is queued, otherwise the hierarchy error, both
            // naming that penetration's label and the new code.
            if (existingForAnotherPenetrations.Any())
            {
                var existingPenetration = existingForAnotherPenetrations.First();
                var qrError = this.IsTheSameHierarchyLevel(penetration, existingPenetration) ? ErrorState.QrCodeMixedPenetration : ErrorState.QrCodeHierarchyError;
                this.notificationQueue.SetError(qrError, existingPenetration.PenetrationLabel, qrCode);
                return false;
            }

            // Changing away from a code that other penetrations in the same project and category
            // still use is refused, so one member of a group that shares a code cannot change it
            // alone.
            if (!string.IsNullOrWhiteSpace(penetration.QrCode) &&
                (await this.penetrationRepository.GetPenetrationsByQrCode(
                         penetration.ProjectId,
                         penetration.CategoryId,
                         penetration.QrCode).ConfigureAwait(false))
                .Any(x => x.Id != penetration.Id))
            {
                var qrError = ErrorState.QrCodeDeleteFromMixedPenetration;
                this.notificationQueue.SetError(qrError, penetration.PenetrationLabel, qrCode);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The prefix must appear, the rest must be a valid bare code, and prefix plus rest must
        /// rebuild the whole input. This means the prefix must sit at the start and appear only
        /// once: prefix + "ABC123DEF456" passes, but "x" + prefix + "ABC123DEF456" yields the same
        /// remainder, does not rebuild to the input, and fails.
        /// </summary>
        private bool ValidateFullQrCode(string fullQrCode)
        {
            var isValid = false;
            if (!string.IsNullOrWhiteSpace(fullQrCode) && fullQrCode.Contains(QrCodePattern))
            {
                var qrCode = fullQrCode.Replace(QrCodePattern, string.Empty);
                if (!string.IsNullOrWhiteSpace(qrCode) &&
                    this.IsQrRightLength(qrCode) &&
                    qrCode.IsMatching(qrRegexExpression))
                {
                    var generateUrl = $"{QrCodePattern}{qrCode}";
                    if (generateUrl.Equals(fullQrCode))
                    {
                        isValid = true;
                    }
                }
            }

            return isValid;
        }

        private bool IsQrRightLength(string qrCode)
        {
            return qrCode.Length == this.CharsCount;
        }

        /// <summary>
        /// Two penetrations are on the same level only when all three hierarchy level ids are
        /// equal.
        /// </summary>
        private bool IsTheSameHierarchyLevel(PenetrationEntity firstPenetration, PenetrationEntity secondPenetration)
        {
            return
                firstPenetration.HierarchyLevelOneId == secondPenetration.HierarchyLevelOneId &&
                firstPenetration.HierarchyLevelTwoId == secondPenetration.HierarchyLevelTwoId &&
                firstPenetration.HierarchyLevelThreeId == secondPenetration.HierarchyLevelThreeId;
        }
    }
}
