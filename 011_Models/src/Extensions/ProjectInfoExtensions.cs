/*
 * Reports whether a project holds unsent local changes: true when any of its five Is...Updated
 * flags is set, false only when all are false.
 */
using Models.Service;

namespace Models.Extensions
{
    public static class ProjectInfoExtensions
    {
        public static bool HasLocalData(this ProjectInfo projectInfo)
        {
            return projectInfo.IsAttributeUpdated ||
                   projectInfo.IsHierarchyUpdated ||
                   projectInfo.IsImageUpdated ||
                   projectInfo.IsPenetrationUpdated ||
                   projectInfo.IsProductUpdated;
        }
    }
}
