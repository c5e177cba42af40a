/*
 * Declares hierarchy value access for a project: the first-level values, the children of a parent
 * id, lookup by numeric id or by local unique id, adding a value, name validation, and listing a
 * project's hierarchies. GetUpdatedHierarchyValue and IsHierarchyExist each take both a numeric id
 * and a local string id, and HierarchyValueMaxLength exposes a length limit as an int.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Models;

namespace BusinessLogic.Interfaces
{
	public interface IHierarchyService
	{
		int HierarchyValueMaxLength { get; }

		Task<List<HierarchyValueInfo>> GetFirstLevelHierarchyValues(long projectId);

		Task<List<HierarchyValueInfo>> GetHierarchyValues(long projectId, long parentId);

		Task<HierarchyValueEntity> GetHierarchyValueById(long hierarchyId);

		Task<bool> AddHierarchyValueAsync(HierarchyValueEntity hierarchyValue);

		bool ValidateHierarchyValueName(string hierarchyValueName);

		Task<HierarchyValueEntity> GetHierarchyValueByLocalId(string hierarchyValueLocalUniqueId);

		Task<HierarchyValueEntity> GetUpdatedHierarchyValue(long? id, string localId);

		Task<List<HierarchyEntity>> GetHierarchiesByProjectId(long projectId);

		Task<bool> IsHierarchyExist(long hierarchyId, string hierarchyLocalId);
	}
}
