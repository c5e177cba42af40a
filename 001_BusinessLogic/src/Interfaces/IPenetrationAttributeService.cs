/*
 * Declares penetration attribute handling: filling attributes onto a penetration or a
 * PenetraionWithHandleChanges, saving attribute lists, copying attributes onto a copy penetration,
 * and a DMC uniqueness check. Here IsUniqueDmc takes batch before article, the reverse of
 * IDmcCodeService.IsUniqueDmc, so arguments must match each signature.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;
using Models.Service;

namespace BusinessLogic.Interfaces
{
	public interface IPenetrationAttributeService
	{
		Task FillAttributes(PenetrationEntity penetration);

		Task FillAttributes(PenetraionWithHandleChanges penetraionWithHandleChanges);

		Task SavePenetrationAttributes(List<PenetrationAttributeEntity> attributes, PenetrationEntity penetration);

		Task SaveNewPenetrationAttributes(List<PenetrationAttributeEntity> attributes);

		List<PenetrationAttributeEntity> CopyPenetrationAttributesToPenetration(PenetrationEntity copyPenetration, List<PenetrationAttributeEntity> penetrationAttributes);

		Task<bool> IsUniqueDmc(long projectId, long categoryId, long? penetrationId, string batch, string article, string serial);
	}
}
