// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    public class WebDevice : Device
    {
        private bool? supportsGestures;

        public WebDevice(Agent agent, string deviceId)
            : base(agent, deviceId)
        {
            this.Web = new WebApi(agent, deviceId);
        }

        /// <summary>
        /// Whether the device takes touch gestures; asked of the device once.
        /// </summary>
        public bool SupportsGestures
        {
            get
            {
                if (this.supportsGestures == null)
                {
                    var command = new Command<EmptyParams> { Cmd = "web.supportsGestures", Params = new EmptyParams() };
                    this.supportsGestures = this.Agent.ExecuteApiCommand<EmptyParams, bool>(this.DeviceId, command);
                }

                return this.supportsGestures.Value;
            }
        }

        public WebApi Web { get; private set; }
    }
}
