using System;
using CrossCutting.Interfaces;
using Models;
using Models.Extensions;
using Models.Service;
using MvvmCross;
using MvvmCross.Localization;
using MvvmCross.ViewModels;

namespace ViewModels.SubViewModels
{
    /// <summary>
    ///     Single project view model.
    /// </summary>
    public class ProjectViewModel : MvxViewModel
    {
        private readonly IConnection connection;

        private EventHandler myModelChanged;

        private ProjectInfo myProjectDetails;

        private bool myIsUpdated;

        private bool isNeedToUpdate;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProjectViewModel" /> class.
        /// </summary>
        /// <param name="project">Model.</param>
        public ProjectViewModel(ProjectInfo project)
        {
            // The connection is resolved from the IoC container, so it must be registered before
            // any entry is built.
            connection = Mvx.IoCProvider.Resolve<IConnection>();
            // A null project throws ArgumentException, not ArgumentNullException.
            ProjectDetails = project ?? throw new ArgumentException("Input prameter can not be null");
            SetIsUpdated();
            RaiseIsDownloadedChanged();
        }

        /// <summary>
        ///     Gets localized text source.
        /// </summary>
        public IMvxLanguageBinder TextSource => new MvxLanguageBinder(string.Empty, string.Empty);

        /// <summary>
        ///     Event handler for the ModelChanged event.
        /// </summary>
        public EventHandler ModelChanged
        {
            get => myModelChanged;
            set
            {
                if (Equals(myModelChanged, value))
                {
                    return;
                }

                myModelChanged = value;
                RaisePropertyChanged(() => ModelChanged);
            }
        }

        /// <summary>
        ///     Gets or sets project details.
        /// </summary>
        public ProjectInfo ProjectDetails
        {
            get => myProjectDetails;
            private set
            {
                if (Equals(myProjectDetails, value))
                {
                    return;
                }

                // A new details object changes every derived property, so all are raised together.
                myProjectDetails = value;
                RaisePropertyChanged(() => ProjectId);
                RaisePropertyChanged(() => ProjectName);
                RaisePropertyChanged(() => IsDownloading);
                RaisePropertyChanged(() => IsMenuVisible);
                RaisePropertyChanged(() => IsLoaderVisible);
                RaisePropertyChanged(() => IsSyncing);
                RaisePropertyChanged(() => IsDeleting);
                RaisePropertyChanged(() => IsImagesDownloading);
                RaisePropertyChanged(() => IsImagesDownloadingIconVisible);
                RaisePropertyChanged(() => IsDownloaded);
                RaisePropertyChanged(() => BuildingName);
                RaisePropertyChanged(() => InstancesCount);
                RaisePropertyChanged(() => ProjectDetails);
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether project is updated (has local data).</summary>
        public bool IsUpdated
        {
            get => myIsUpdated;
            set
            {
                if (myIsUpdated == value)
                {
                    return;
                }

                myIsUpdated = value;
                RaisePropertyChanged(() => IsUpdated);
            }
        }

        /// <summary>
        ///     Gets project id.
        /// </summary>
        public long ProjectId => ProjectDetails.ProjectId;

        /// <summary>
        ///     Gets or sets project name.
        /// </summary>
        public string ProjectName
        {
            get => ProjectDetails?.ProjectName;

            set
            {
                if (string.Equals(ProjectName, value, StringComparison.Ordinal))
                {
                    return;
                }

                ProjectDetails.ProjectName = value;
                RaisePropertyChanged(() => ProjectName);
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the project is downloading.
        /// </summary>
        public bool IsDownloading
        {
            get => ProjectDetails.IsDownloading;
            set
            {
                if (IsDownloading == value)
                {
                    return;
                }

                ProjectDetails.IsDownloading = value;
                // Menu and loader visibility are derived from this flag, so they are raised with
                // it.
                RaisePropertyChanged(() => IsMenuVisible);
                RaisePropertyChanged(() => IsLoaderVisible);
                RaisePropertyChanged(() => IsDownloading);
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the project is syncing.
        /// </summary>
        public bool IsSyncing
        {
            get => ProjectDetails.IsSyncing;
            set
            {
                if (IsSyncing == value)
                {
                    return;
                }

                ProjectDetails.IsSyncing = value;
                RaisePropertyChanged(() => IsSyncing);
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the project is deleting.
        /// </summary>
        public bool IsDeleting
        {
            get => ProjectDetails.IsDeleting;
            set
            {
                if (IsDeleting == value)
                {
                    return;
                }

                ProjectDetails.IsDeleting = value;
                RaisePropertyChanged(() => IsMenuVisible);
                RaisePropertyChanged(() => IsLoaderVisible);
                RaisePropertyChanged(() => IsDeleting);
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the project is downloading images.
        /// </summary>
        public bool IsImagesDownloading
        {
            get => ProjectDetails.IsImagesDownloading;
            set
            {
                if (IsImagesDownloading == value)
                {
                    return;
                }

                ProjectDetails.IsImagesDownloading = value;
                RaisePropertyChanged(() => IsImagesDownloadingIconVisible);
                RaisePropertyChanged(() => IsImagesDownloading);
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the project is downloaded.
        /// </summary>
        public bool IsDownloaded
        {
            get => ProjectDetails.IsDownloaded;
            set
            {
                if (IsDownloaded == value)
                {
                    return;
                }

                ProjectDetails.IsDownloaded = value;
                RaisePropertyChanged(() => IsMenuVisible);
                RaisePropertyChanged(() => IsDownloaded);
            }
        }

        /// <summary>
        ///     Gets a value indicating whether project menu is visible.
        /// </summary>
        public bool IsMenuVisible => !IsDeleting && !IsDownloading && IsDownloaded;

        /// <summary>
        ///     Gets a value indicating whether project indicator is visible.
        /// </summary>
        public bool IsLoaderVisible => IsDeleting || IsDownloading && connection.IsOnline && !IsNeedToUpdate;

        /// <summary>
        ///     Gets a value indicating whether images downloading icon is visible.
        /// </summary>
        public bool IsImagesDownloadingIconVisible => IsImagesDownloading;

        /// <summary>
        ///     Gets or sets a value indicating whether need to update.
        /// </summary>
        public bool IsNeedToUpdate
        {
            get => isNeedToUpdate;
            set
            {
                if (isNeedToUpdate == value)
                {
                    return;
                }

                isNeedToUpdate = value;
                RaisePropertyChanged(() => IsLoaderVisible);
                RaisePropertyChanged(() => IsNeedToUpdate);
            }
        }

        /// <summary>
        ///     Gets building name.
        /// </summary>
        public string BuildingName => ProjectDetails?.Building;

        /// <summary>
        ///     Gets number of instances.
        /// </summary>
        public int InstancesCount => ProjectDetails.InstancesCount;

        /// <summary>
        ///     Reset current details to actual one.
        /// </summary>
        /// <param name="actualProjectDetail">Latest project details from local DB.</param>
        public async void Reset(ProjectInfo actualProjectDetail)
        {
            // A null detail is ignored, keeping the current state.
            if (actualProjectDetail == null)
            {
                return;
            }

            // Setting the same instance raises nothing, so the explicit raise below still notifies
            // ProjectDetails.
            ProjectDetails = actualProjectDetail;
            SetIsUpdated();
            await RaisePropertyChanged(() => ProjectDetails).ConfigureAwait(false);
            ModelChanged?.Invoke(this, EventArgs.Empty);
        }

        private void SetIsUpdated()
        {
            IsUpdated = ProjectDetails.HasLocalData();
        }

        /// <summary>
        /// async void; the awaited raise is fire-and-forget and exceptions are not observed by the
        /// constructor.
        /// </summary>
        private async void RaiseIsDownloadedChanged()
        {
            await RaisePropertyChanged(() => IsDownloaded).ConfigureAwait(false);
        }
    }
}
