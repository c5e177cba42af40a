/*
 * Photo subview of the item details page. Setup takes the penetration and navigator, and NewImages
 * is a list of PenetrationImageEntity. AddCameraImageCommand is an async MvvmCross command.
 * UpdateImagesAfterProjectSynced accepts image entities once a project sync has run.
 */
using Models;
using MvvmCross.Commands;
using System.Collections.Generic;

namespace ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels
{
    public interface IItemDetailsPhotoViewModel : ICommonItemDetailsSubview
    {
        List<PenetrationImageEntity> NewImages { get; set; }
        IMvxAsyncCommand AddCameraImageCommand { get; }
        void Setup(PenetrationEntity penetration, ViewModels.Interfaces.INavigator navigator);
        void UpdateImagesAfterProjectSynced(List<PenetrationImageEntity> penetrationImages);
        void Unsubscribe();
    }
}
