using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    /// <summary>
    /// Android form of the hybrid tap step, with no behavior of its own.
    /// </summary>
    internal class AndroidTap : Tap<AndroidQuery, AndroidDevice>
    {
        public AndroidTap()
        {
        }
    }

    internal class IOSTap : Tap<IOSQuery, IOSDevice>
    {
        public IOSTap()
        {
        }
    }
}
