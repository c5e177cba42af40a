/*
 * Identifies a project by id and name for image downloads.
 */
namespace Models.Service
{
    public class ProjectForDownloadImages
    {
        public long Id { get; set; }

        public string ProjectName { get; set; }
    }
}
