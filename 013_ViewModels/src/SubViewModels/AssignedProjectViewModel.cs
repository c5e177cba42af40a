/*
 * Wraps one ProjectDetailsEntity for list binding, exposing its name, building and id as read-only
 * properties plus a download flag. Replacing ProjectDetails raises change notices for the three
 * derived properties as well as for itself, because they keep no state of their own and read
 * straight through to the entity.
 */
using Models;
using MvvmCross.ViewModels;

namespace ViewModels.SubViewModels
{
    public class AssignedProjectViewModel : MvxViewModel
    {
        private ProjectDetailsEntity projectDetails;
        private bool isDownloading;
        public AssignedProjectViewModel(ProjectDetailsEntity projectDetails)
        {
            ProjectDetails = projectDetails;
        }

        public ProjectDetailsEntity ProjectDetails
        {
            get => projectDetails;
            set
            {
                // Static Equals treats the same reference, an equal entity, or null on both sides
                // as no change, so none of the four notices is raised then.
                if (Equals(projectDetails, value))
                {
                    return;
                }

                projectDetails = value;
                RaisePropertyChanged(() => ProjectName);
                RaisePropertyChanged(() => BuildingName);
                RaisePropertyChanged(() => ProjectId);
                RaisePropertyChanged(() => ProjectDetails);
            }
        }

        public string ProjectName => ProjectDetails?.ProjectName;

        public string BuildingName => ProjectDetails?.Building;

        public long ProjectId => ProjectDetails.ProjectId;
        
        public bool IsDownloading
        {
            get => isDownloading;
            set
            {
                if (isDownloading == value)
                {
                    return;
                }
                isDownloading = value;
                RaisePropertyChanged(() => IsDownloading);
            }
        }
    }
}
