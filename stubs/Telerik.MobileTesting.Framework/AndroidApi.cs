// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    public class AndroidApi : NativeApi<AndroidQuery>
    {
        public AndroidApi(Agent agent, string deviceId)
            : base(agent, deviceId, "android")
        {
        }

        public void PressHardwareKey(AndroidKeyCode key)
        {
            this.Send("pressHardwareKey", new { key = key.ToString() });
        }

        public void SelectRow(AndroidQuery[] query, int row, int? group)
        {
            this.Send("selectRow", new { query, row, group });
        }

        public void Zoom(AndroidQuery[] query, AndroidZoom zoom)
        {
            this.Send("zoom", new { query, zoom = zoom.ToString() });
        }
    }
}
