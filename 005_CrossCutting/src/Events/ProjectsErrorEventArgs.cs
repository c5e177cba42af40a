/*
 * Error payload that adds a project id and name to the base ErrorState.
 */
using CrossCutting.Enums;

namespace CrossCutting.Events
{
    public class ProjectsErrorEventArgs : ErrorEventArgs
    {
        public ProjectsErrorEventArgs(long projectId, string projectName, ErrorState error)
            : base(error)
        {
            ProjectId = projectId;
            ProjectName = projectName;
        }

        /// <summary>
        /// Unlike Error, ProjectId and ProjectName have public setters, so a handler can change
        /// them after the event is raised.
        /// </summary>
        public long ProjectId { get; set; }

        public string ProjectName { get; set; }
    }
}
