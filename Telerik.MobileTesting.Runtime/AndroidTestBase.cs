/*
 * Exposes the run context's device as an AndroidDevice, or null when it is another kind.
 */
namespace Telerik.MobileTesting.Runtime
{
    using Framework;

    public abstract class AndroidTestBase : MobileTestBase
    {
        public AndroidDevice ActiveDevice
        {
            get { return this.Context.Device as AndroidDevice; }
        }
    }
}
