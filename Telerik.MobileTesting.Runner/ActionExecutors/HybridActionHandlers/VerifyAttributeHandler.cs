/*
 * Gives the hybrid attribute check concrete Android and iOS classes, each fixed to its platform's
 * query and device types.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidVerifyAttribute : VerifyAttribute<AndroidQuery, AndroidDevice>
    {
        public AndroidVerifyAttribute()
        {
        }
    }

    internal class IOSVerifyAttribute : VerifyAttribute<IOSQuery, IOSDevice>
    {
        public IOSVerifyAttribute()
        {
        }
    }
}
