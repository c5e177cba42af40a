/*
 * Info payload that adds a settable project id to the base InfoState.
 */
using CrossCutting.Enums;

namespace CrossCutting.Events
{
    public class ProjectsInfoEventArgs : InfoEventArgs
    {
        public ProjectsInfoEventArgs(InfoState info, long projectId) : base(info)
        {
            ProjectId = projectId;
        }

        public long ProjectId { get; set; }
    }
}
