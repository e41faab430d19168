/*
 * Exposes the run context's device as an IOSHybridDevice, or null otherwise; unlike its siblings,
 * the class is not abstract.
 */
namespace Telerik.MobileTesting.Runtime
{
    using Framework;

    public class HybridIOSTestBase : MobileTestBase
    {
        public IOSHybridDevice ActiveDevice
        {
            get { return this.Context.Device as IOSHybridDevice; }
        }
    }
}
