/*
 * Binds the hybrid coded step to the Android query and device types and to the iOS ones, one
 * concrete class each.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidCodedStep : CodedStep<AndroidQuery, AndroidDevice>
    {
        public AndroidCodedStep()
        {
        }
    }

    internal class IOSCodedStep : CodedStep<IOSQuery, IOSDevice>
    {
        public IOSCodedStep()
        {
        }
    }
}
