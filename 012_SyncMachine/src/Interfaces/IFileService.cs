/*
 * File storage contract for penetration images and floor plans: saving or loading beans, fetching
 * and saving one image, deleting given entities, and wiping all files, one folder or the temporary
 * files.
 */
using Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyncMachine.Interfaces
{
    public interface IFileService
    {
        Task SaveImagesBean(Bean<PenetrationImageEntity> imageBean);

        Task LoadFloorPlans(Bean<FloorPlanEntity> floorPlanBean);

        Task DeleteImagesAsync(IEnumerable<PenetrationImageEntity> imagesEntities);

        Task DeleteFloorPlans(IEnumerable<FloorPlanEntity> floorPlanEntities);

        Task GetAndSaveImage(PenetrationImageEntity imageEntity);

        void DeleteAllFiles();

        void DeleteAllFilesInFolder(string folder);

        void DeleteTempFiles();
    }
}
