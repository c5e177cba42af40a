/*
 * Per-project state: identity, building, instance count, and flags for downloading, syncing,
 * deleting and image downloads. The five Is...Updated flags feed HasLocalData, which is true when
 * any of them is set.
 */
namespace Models.Service
{
    public class ProjectInfo
	{
        public long ProjectId { get; set; }

        public string ProjectName { get; set; }

        public string Building { get; set; }

        public int InstancesCount { get; set; }

        public bool IsDownloaded { get; set; }

        public bool IsDownloading { get; set; }

        public bool IsSyncing { get; set; }
        
        public bool IsDeleting { get; set; }

        public bool IsPenetrationUpdated { get; set; }

        public bool IsHierarchyUpdated { get; set; }

        public bool IsProductUpdated { get; set; }

        public bool IsAttributeUpdated { get; set; }

        public bool IsImageUpdated { get; set; }

        public bool IsImagesDownloading { get; set; }
	}
}
