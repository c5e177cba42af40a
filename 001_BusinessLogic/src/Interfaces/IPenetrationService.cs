/*
 * Declares the penetration operations: listing infos per project filtered by category ids and an
 * optional hierarchy, loading, saving, updating and copying penetrations, and handling their
 * images. GetPenetrationFullById, GetOrCreatePenetration and CopyPenetration each take a numeric
 * id together with a local string id. GetOrCreatePenetration builds a PenetraionWithHandleChanges
 * from project, category, hierarchy and sub-project inputs. UpdatePenetrationForMixed and
 * DeletePenetrationFromMixed each take a penetration and a QR code string and return an entity.
 * GetNextPenetrationNumber returns a long for each project and category pair.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;
using Models.Service;

namespace BusinessLogic.Interfaces
{
	public interface IPenetrationService
	{
		Task<List<PenetrationInfo>> GetPenetrationInfoList(
			long projectId,
			List<long> categoriesIds,
			long? hierarchyId);

		Task<PenetrationEntity> GetPenetrationFullById(long penetrationId, string penetrationLocalId);

		Task<long> GetNextPenetrationNumber(long project, long category);

		Task<PenetrationEntity> SaveAsync(PenetrationEntity penetration);

		Task SaveImagesAsync(List<PenetrationImageEntity> images, PenetrationEntity penetration);

		Task<PenetraionWithHandleChanges> GetOrCreatePenetration(long penetrationId, string penetrationLocalId, long projectId, long categoryId, long hierarchyId, string hierarchyLocalId, List<SubProjectEntity> subProjectEntities);

		Task<PenetrationEntity> UpdatePenetrationForMixed(PenetrationEntity penetration, string qrCode);

		Task<PenetrationEntity> DeletePenetrationFromMixed(PenetrationEntity penetration, string qrCode);

		Task<PenetrationEntity> UpdatePenetrationData(PenetrationEntity penetrationEntity);

		Task<PenetrationEntity> ResetHierarchiesInThePenetration(PenetrationEntity penetration);

		Task<List<PenetrationImageEntity>> GetImagesByPenetrationIdAsync(long penetrationId);

		Task CopyPenetration(long penetrationId, string penetrationLocalId, int copyCount);

		Task<bool> RestoreHierarchies(PenetrationEntity penetration, long hierarchyId, string hierarchyLocalId);

		Task<bool> IsPenetrationExist(PenetrationEntity penetration);
	}
}
