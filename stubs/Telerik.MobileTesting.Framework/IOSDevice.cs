// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    public class IOSDevice : Device
    {
        public IOSDevice(Agent agent, string deviceId)
            : base(agent, deviceId)
        {
            this.IOS = new IOSApi(agent, deviceId);
        }

        public IOSApi IOS { get; private set; }
    }
}
