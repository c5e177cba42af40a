/*
 * Pairs a project name with a category name.
 */
namespace Models.Helpers
{
    public class SubProjectInfo
    {
        public string ProjectName
        {
            get;
            set;
        }

        public string CategoryName
        {
            get;
            set;
        }

    }
}
