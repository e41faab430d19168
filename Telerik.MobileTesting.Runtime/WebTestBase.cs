/*
 * Exposes the run context's device as a WebDevice, or null for other kinds.
 */
namespace Telerik.MobileTesting.Runtime
{
    using Framework;

    public abstract class WebTestBase : MobileTestBase
    {
        public WebDevice ActiveDevice
        {
            get { return this.Context.Device as WebDevice; }
        }
    }
}
