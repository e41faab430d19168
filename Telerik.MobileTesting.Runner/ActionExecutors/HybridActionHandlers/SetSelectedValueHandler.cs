/*
 * Closes the set-selected-value handler over the Android query and device pair and over the iOS
 * pair, giving one concrete class per platform.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidSetSelectedValue : SetSelectedValue<AndroidQuery, AndroidDevice>
    {
        public AndroidSetSelectedValue()
        {
        }
    }

    internal class IOSSetSelectedValue : SetSelectedValue<IOSQuery, IOSDevice>
    {
        public IOSSetSelectedValue()
        {
        }
    }
}
