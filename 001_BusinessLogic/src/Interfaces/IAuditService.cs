/*
 * Declares audit record creation for hierarchy values and penetrations. The NoSave variant returns
 * an audit entity without persisting it, and SaveAuditPenetrationEntityList persists a list of
 * such entities in one call.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;
using Models.Audit;

namespace BusinessLogic.Interfaces
{
	public interface IAuditService
	{
		Task CreateAuditHierarchyEntity(long hierarhyValueId);

		Task CreateAuditPenetrationEntity(PenetrationEntity penetration, AuditItemStatus auditItemStatus);

		AuditPenetrationEntity CreateAuditPenetrationEntityNoSave(PenetrationEntity penetration, AuditItemStatus auditItemStatus);

		Task SaveAuditPenetrationEntityList(List<AuditPenetrationEntity> auditPenetrationEntityList);
	}
}
