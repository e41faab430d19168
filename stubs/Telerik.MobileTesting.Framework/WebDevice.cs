// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    public class WebDevice : Device
    {
        public WebDevice(Agent agent, string deviceId, bool supportsGestures = false)
            : base(agent, deviceId)
        {
            this.Web = new WebApi(agent, deviceId);
            this.SupportsGestures = supportsGestures;
        }

        public bool SupportsGestures { get; private set; }

        public WebApi Web { get; private set; }
    }
}
