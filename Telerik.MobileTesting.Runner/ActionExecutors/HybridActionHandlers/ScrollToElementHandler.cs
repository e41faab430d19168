/*
 * Gives the hybrid scroll-to-element handler concrete Android and iOS forms, each fixing its
 * matching query and device type.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidScrollToElement : ScrollToElement<AndroidQuery, AndroidDevice>
    {
        public AndroidScrollToElement()
        {
        }
    }

    internal class IOSScrollToElement : ScrollToElement<IOSQuery, IOSDevice>
    {
        public IOSScrollToElement()
        {
        }
    }
}
