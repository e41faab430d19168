// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    /// <summary>
    /// A native app with web content: Web reaches the elements inside its web views.
    /// </summary>
    public class AndroidHybridDevice : AndroidDevice
    {
        public AndroidHybridDevice(Agent agent, string deviceId)
            : base(agent, deviceId)
        {
            this.Web = new HybridWebApi<AndroidQuery>(agent, deviceId);
        }

        public HybridWebApi<AndroidQuery> Web { get; private set; }
    }
}
