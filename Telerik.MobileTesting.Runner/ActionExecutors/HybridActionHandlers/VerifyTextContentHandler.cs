/*
 * Gives the hybrid text-content check concrete Android and iOS classes, each fixed to its
 * platform's query and device types.
 */
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class AndroidVerifyTextContent : VerifyTextContent<AndroidQuery, AndroidDevice>
    {
        public AndroidVerifyTextContent()
        {
        }
    }

    internal class IOSVerifyTextContent : VerifyTextContent<IOSQuery, IOSDevice>
    {
        public IOSVerifyTextContent()
        {
        }
    }
}
