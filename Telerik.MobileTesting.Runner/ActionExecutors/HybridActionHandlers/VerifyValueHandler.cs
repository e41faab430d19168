/*
 * Closes the hybrid value check over the Android and iOS query and device pairs, one concrete
 * class each.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidVerifyValue : VerifyValue<AndroidQuery, AndroidDevice>
    {
        public AndroidVerifyValue()
        {
        }
    }

    internal class IOSVerifyValue : VerifyValue<IOSQuery, IOSDevice>
    {
        public IOSVerifyValue()
        {
        }
    }
}
