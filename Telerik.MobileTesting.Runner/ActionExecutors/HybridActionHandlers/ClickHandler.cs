/*
 * Fixes Click's query and device types for Android and for iOS, giving each platform a concrete
 * parameterless handler.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidClick : Click<AndroidQuery, AndroidDevice>
    {
        public AndroidClick()
        {
        }
    }

    internal class IOSClick : Click<IOSQuery, IOSDevice>
    {
        public IOSClick()
        {
        }
    }
}
