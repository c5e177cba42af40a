/*
 * Handles DMC codes, which are made of 25 digits: a 7-digit article number, a 12-digit batch
 * number and a 6-digit serial number. The split methods do not validate their input, so callers
 * run IsDmcCodeValid first. Uniqueness is decided by IPenetrationAttributeService.
 */
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;

namespace BusinessLogic.Services
{
    public class DmcCodeService : IDmcCodeService
    {
        public const int ArticleNumberLength = 7;
        public const int BatchNumberLength = 12;
        public const int SerialNumberLength = 6;
        /// <summary>
        /// 7 + 12 + 6 = 25; IsDmcCodeValid accepts exactly this many digits.
        /// </summary>
        public const int DmcLength = ArticleNumberLength + BatchNumberLength + SerialNumberLength;
        private readonly IPenetrationAttributeService penetrationAttributeService;

        public DmcCodeService(IPenetrationAttributeService penetrationAttributeService)
        {
            this.penetrationAttributeService = penetrationAttributeService;
        }

        /// <summary>
        /// Takes characters 0 to 6. A string shorter than 7 characters throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetArticleNumberFromDmc(string dmc)
        {
            return dmc.Substring(0, ArticleNumberLength);
        }

        public string GetBatchNumberFromDmc(string dmc)
        {
            // Takes characters 7 to 18.
            return dmc.Substring(ArticleNumberLength, BatchNumberLength);
        }

        public string GetSerialNumberFromDmc(string dmc)
        {
            // Takes everything from index 19 on, which is 6 characters when the code is valid.
            return dmc.Substring(ArticleNumberLength + BatchNumberLength);
        }

        /// <summary>
        /// Null, empty, any non-digit character or any length other than 25 makes the code invalid.
        /// </summary>
        public bool IsDmcCodeValid(string dmc)
        {
            return !string.IsNullOrEmpty(dmc) && dmc.All(char.IsDigit) && dmc.Length == DmcLength;
        }

        /// <summary>
        /// Forwards to penetrationAttributeService. Uniqueness is checked within the project and
        /// category, and penetrationId is passed along as given.
        /// </summary>
        public Task<bool> IsUniqueDmc(long projectId, long categoryId, long? penetrationId, string article, string batch, string serial)
        {
            return penetrationAttributeService.IsUniqueDmc(projectId, categoryId, penetrationId, batch, article, serial);
        }

        /// <summary>
        /// True if any one of the three parts is blank or whitespace, so a partly filled code also
        /// counts as empty.
        /// </summary>
        public bool IsDmcCodeEmpty(string article, string batch, string serial)
        { 
            return string.IsNullOrWhiteSpace(article) || string.IsNullOrWhiteSpace(batch) || string.IsNullOrWhiteSpace(serial);
        }
    }
}
