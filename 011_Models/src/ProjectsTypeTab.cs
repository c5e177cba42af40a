/*
 * The two project list tabs: downloaded projects and assigned projects.
 */
namespace Models
{
    public enum ProjectsTypeTab
    {
        Downloaded,
        Assigned
    }
}
