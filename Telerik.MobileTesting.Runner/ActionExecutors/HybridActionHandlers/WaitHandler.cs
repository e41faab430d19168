/*
 * Gives the hybrid wait handler concrete Android and iOS forms with their matching query and
 * device types.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidWait : Wait<AndroidQuery, AndroidDevice>
    {
        public AndroidWait()
        {
        }
    }

    internal class IOSWait : Wait<IOSQuery, IOSDevice>
    {
        public IOSWait()
        {
        }
    }
}
