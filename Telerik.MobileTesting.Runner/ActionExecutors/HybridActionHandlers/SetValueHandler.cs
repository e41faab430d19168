/*
 * Gives each platform a concrete parameterless subclass of SetValue, fixing its query and device
 * types to the Android pair and the iOS pair.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidSetValue : SetValue<AndroidQuery, AndroidDevice>
    {
        public AndroidSetValue()
        {
        }
    }

    internal class IOSSetValue : SetValue<IOSQuery, IOSDevice>
    {
        public IOSSetValue()
        {
        }
    }
}
