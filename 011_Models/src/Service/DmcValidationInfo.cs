/*
 * Carries a project name and penetration label for Dmc validation.
 */
namespace Models.Service
{
    public class DmcValidationInfo
    {
        public string ProjectName { get; set; }

        public string PenetrationLabel { get; set; }
    }
}
