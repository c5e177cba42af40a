/*
 * Shows read-only details of one project, identified by the id passed to Prepare before Initialize
 * runs. Initialize sets the title and loads details from the projects service. It raises a change
 * notification for every property at once, then runs an update check. Each display property reads
 * the cached details through null-conditionals, so it returns null until loading finishes. A
 * SyncFinished info event reloads the details.
 */
namespace ViewModels
{
    using BusinessLogic.Interfaces;
    using CrossCutting.Enums;
    using CrossCutting.Events;
    using Models;
    using System.Linq;
    using System.Threading.Tasks;

    public class ProjectDetailsPageViewModel : CommonViewModel<long>
    {
        private readonly IProjectsService projectsService;
        /// <summary>
        /// Null until FillProjectInfo completes, and replaced by each reload.
        /// </summary>
        private ProjectDetailsEntity projectDetails;
        private long projectId;

        public ProjectDetailsPageViewModel(IProjectsService projectsService, ICommonServiceAgregator commonServiceAgregator)
            : base(commonServiceAgregator)
        {
            this.projectsService = projectsService;
        }

        public string Building => this.projectDetails?.Building;

        public string ProjectName => this.projectDetails?.ProjectName;

        public string SubContractor => this.projectDetails?.SubContractor;

        public string ContactPerson => this.projectDetails?.ContactPerson;

        public string ContactNo => this.projectDetails?.ContactNumber;

        public string AddressLine1 => this.projectDetails?.Address1;

        public string AddressLine2 => this.projectDetails?.Address2;

        public string City => this.projectDetails?.City;

        public string PostalCode => this.projectDetails?.Zip;

        /// <summary>
        /// The escaped slashes give literal '/' whatever the culture's date separator is, and the
        /// result ends with a trailing space. If the details are null, ?. skips ToString and
        /// returns null.
        /// </summary>
        public string DateOfCreation => this.projectDetails?.CreatedDate.ToString("yyyy\\/MM\\/dd ");

        public string DateOfLastModify
        {
            get
            {
                // MinValue counts as never modified and gives an empty string. If Project is null,
                // the lifted comparison is false and the getter returns null.
                if (this.projectDetails?.Project?.UpdatedDate == System.DateTime.MinValue)
                {
                    return string.Empty;
                }

                return this.projectDetails?.Project?.UpdatedDate.ToString("yyyy\\/MM\\/dd ");
            }
        }

        public string State => this.projectDetails?.State;

        public string Level1 => this.GetHierarchyLevel(1);

        public string Level2 => this.GetHierarchyLevel(2);

        /// <summary>
        /// Levels 1–3 are looked up by their Level value. A level that is absent gives null.
        /// </summary>
        public string Level3 => this.GetHierarchyLevel(3);

        public string ProjectAttributesTitle => this.TextSource.GetText("ProjectAttributesText").ToUpper();

        public string JobSiteAddressTitle => this.TextSource.GetText("JobSiteAddressText").ToUpper();

        public string HierarchyLevelTitle => this.TextSource.GetText("HierarchyLevelText").ToUpper();

        public override void Prepare(long projectId)
        {
            // Only stores the id. All loading happens later, in Initialize and on sync events.
            this.projectId = projectId;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            this.Title = this.TextSource.GetText("ProjectDetailsText");
            await this.FillProjectInfo().ConfigureAwait(false);
            // The returned flag is not used here.
            await this.appUpdateService.IsNeededToUpdate(true).ConfigureAwait(false);
        }

        /// <summary>
        /// Only SyncFinished triggers a reload. Every info state is still passed to the base
        /// handler afterwards.
        /// </summary>
        protected override async void OnInfo(object sender, InfoEventArgs infoEventArgs)
        {
            if (infoEventArgs.Info == InfoState.SyncFinished)
            {
                await this.FillProjectInfo().ConfigureAwait(false);
            }

            base.OnInfo(sender, infoEventArgs);
        }

        private async Task FillProjectInfo()
        {
            this.IsLoaderVisible = true;
            this.projectDetails = await this.projectsService
                .GetProjectDetailsAsync(this.projectId)
                .ConfigureAwait(false);
            // None of the computed properties raise their own notifications, so this one call
            // refreshes every binding after the details change.
            await this.RaiseAllPropertiesChanged().ConfigureAwait(false);
            this.IsLoaderVisible = false;
        }

        /// <summary>
        /// If several hierarchies share a level, FirstOrDefault takes the first one. A null
        /// anywhere in the chain yields null.
        /// </summary>
        private string GetHierarchyLevel(int level) => this.projectDetails
            ?.Project
            ?.Hierarchies
            ?.FirstOrDefault(x => x.Level == level)
            ?.Name;
    }
}
