using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    /// <summary>
    /// Android form of the hybrid set-checked step, with no behavior of its own.
    /// </summary>
    internal class AndroidSetChecked : SetChecked<AndroidQuery, AndroidDevice>
    {
        public AndroidSetChecked()
        {
        }
    }

    internal class IOSSetChecked : SetChecked<IOSQuery, IOSDevice>
    {
        public IOSSetChecked()
        {
        }
    }
}
