using System.Collections.Generic;
using System.Threading.Tasks;
using Models;
using Models.Transactions;

namespace SyncMachine.Services.UploadEntitiesServices
{
    public partial class UploadPenetrationService
    {
        /// <summary>
        /// Created penetrations go as upload copies (no local id, no local-only hierarchy ids);
        /// the server links them by their local unique ids.
        /// </summary>
        private Task UploadCreatedPenetrations(List<PenetrationEntity> createdPenetrations, TransactionEntity transaction)
        {
            return this.ChunkedUploadData(createdPenetrations, transaction.Id.Value, this.uploadPenetrationProvider.CreatePenetrations, this.MapPenetrationModel);
        }

        /// <summary>
        /// Updated penetrations keep their server id, which is how the server finds them.
        /// </summary>
        private Task UploadUpdatedPenetrations(List<PenetrationEntity> updatedPenetrations, TransactionEntity transaction)
        {
            return this.ChunkedUploadData(updatedPenetrations, transaction.Id.Value, this.uploadPenetrationProvider.UpdatePenetrations);
        }
    }
}
