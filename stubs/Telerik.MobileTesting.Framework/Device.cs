// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    /// <summary>
    /// A device connected to the message server, known by its id.
    /// </summary>
    public abstract class Device
    {
        protected Device(Agent agent, string deviceId)
        {
            this.Agent = agent;
            this.DeviceId = deviceId;
        }

        public Agent Agent { get; private set; }

        public string DeviceId { get; private set; }
    }
}
