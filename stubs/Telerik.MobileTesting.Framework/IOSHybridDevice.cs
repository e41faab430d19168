// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    /// <summary>
    /// A native app with web content: Web reaches the elements inside its web views.
    /// </summary>
    public class IOSHybridDevice : IOSDevice
    {
        public IOSHybridDevice(Agent agent, string deviceId)
            : base(agent, deviceId)
        {
            this.Web = new HybridWebApi<IOSQuery>(agent, deviceId);
        }

        public HybridWebApi<IOSQuery> Web { get; private set; }
    }
}
