/*
 * Names each table section that ITableViewModel builds or adds cells to.
 */
namespace ViewModels.SubViewModels
{
    public enum SectionType
    {
        General,
        Category,
        Products,
        Attributes,
        Dmc,
        Approval,
        MainProduct,
        AnchorAttributes,
    }
}
