// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    public class AndroidDevice : Device
    {
        public AndroidDevice(Agent agent, string deviceId)
            : base(agent, deviceId)
        {
            this.Android = new AndroidApi(agent, deviceId);
        }

        public AndroidApi Android { get; private set; }
    }
}
