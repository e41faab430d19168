/*
 * Exposes the run context's device as an IOSDevice, or null for other kinds.
 */
namespace Telerik.MobileTesting.Runtime
{
    using Framework;

    public abstract class IOSTestBase : MobileTestBase
    {
        public IOSDevice ActiveDevice
        {
            get { return this.Context.Device as IOSDevice; }
        }
    }
}
