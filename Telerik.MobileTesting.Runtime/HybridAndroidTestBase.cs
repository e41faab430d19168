/*
 * Exposes the run context's device as an AndroidHybridDevice, or null when the device is another
 * kind.
 */
namespace Telerik.MobileTesting.Runtime
{
    using Framework;

    public abstract class HybridAndroidTestBase : MobileTestBase
    {
        public AndroidHybridDevice ActiveDevice
        {
            get { return this.Context.Device as AndroidHybridDevice; }
        }
    }
}
