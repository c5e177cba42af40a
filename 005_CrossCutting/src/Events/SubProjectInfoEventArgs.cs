/*
 * Info payload for a project that also carries a SubProjectInfo object.
 */
using CrossCutting.Enums;
using Models.Helpers;

namespace CrossCutting.Events
{
    public class SubProjectInfoEventArgs : ProjectsInfoEventArgs
    {
        public SubProjectInfoEventArgs(InfoState info, long projectId) : base(info, projectId)
        {
        }

        /// <summary>
        /// The constructor does not set this, so it stays null unless it is assigned afterwards,
        /// for example in an object initializer.
        /// </summary>
        public SubProjectInfo SubProjectInfo { get; set; }
    }
}
