/*
 * Info payload that adds a project name to the project id and InfoState of its base type.
 */
using CrossCutting.Enums;

namespace CrossCutting.Events
{
    public class ProjectsNameInfoEventArgs : ProjectsInfoEventArgs
    {

        /// <summary>
        /// The parameter order here is (projectId, projectName, info), while the base constructor
        /// takes (info, projectId).
        /// </summary>
        public ProjectsNameInfoEventArgs(long projectId, string projectName, InfoState info) : base(info, projectId)
        {
            ProjectName = projectName;
        }

        public string ProjectName { get; set; }
    }
}
