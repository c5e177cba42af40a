// Stands in for Refractored.XamForms.PullToRefresh.Droid's renderer: only its Init is called (the layout needs no renderer here).
namespace Refractored.XamForms.PullToRefresh.Droid
{
    public class PullToRefreshLayoutRenderer
    {
        public static void Init()
        {
        }
    }
}
