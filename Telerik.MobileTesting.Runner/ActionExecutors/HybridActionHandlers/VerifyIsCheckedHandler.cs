/*
 * Closes the hybrid checked-state check over the Android query and device pair and over the iOS
 * pair.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidVerifyIsChecked : VerifyIsChecked<AndroidQuery, AndroidDevice>
    {
        public AndroidVerifyIsChecked()
        {
        }
    }

    internal class IOSVerifyIsChecked : VerifyIsChecked<IOSQuery, IOSDevice>
    {
        public IOSVerifyIsChecked()
        {
        }
    }
}
