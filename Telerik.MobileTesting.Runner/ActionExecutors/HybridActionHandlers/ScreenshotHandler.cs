/*
 * Closes the generic screenshot handler over the Android and iOS query and device pairs, giving
 * one concrete handler per platform.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidScreenshot : Screenshot<AndroidQuery, AndroidDevice>
    {
        public AndroidScreenshot()
        {
        }
    }

    internal class IOSScreenshot : Screenshot<IOSQuery, IOSDevice>
    {
        public IOSScreenshot()
        {
        }
    }
}
