/*
 * Subclasses the PullToRefreshLayout from Refractored without adding any members or behavior.
 */
using Refractored.XamForms.PullToRefresh;

namespace RentaNia.ExtendedControls
{
    public class ExtendedPullToRefreshLayout : PullToRefreshLayout
    {
        public ExtendedPullToRefreshLayout()
        {

        }
    }
}
