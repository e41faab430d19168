// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
using System;

namespace Telerik.MobileTesting.Framework
{
    /// <summary>
    /// The calls that Android and iOS apps share.
    /// </summary>
    public abstract class NativeApi<TQuery> : ApiBase where TQuery : Query
    {
        protected NativeApi(Agent agent, string deviceId, string platform)
            : base(agent, deviceId, platform)
        {
        }

        public void Launch(string app)
        {
            this.Send("launch", new { app });
        }

        public void Close()
        {
            this.Send("close", null);
        }

        public byte[] Screenshot()
        {
            return Convert.FromBase64String(this.Send<string>("screenshot", null));
        }

        public bool ElementExists(TQuery[] query)
        {
            return this.Send<bool>("elementExists", new { query });
        }

        public bool ElementVisible(TQuery[] query)
        {
            return this.Send<bool>("elementVisible", new { query });
        }

        public string GetPropertyValue(TQuery[] query, string name)
        {
            return this.Send<string>("getPropertyValue", new { query, name });
        }

        public void SetText(TQuery[] query, string text)
        {
            this.Send("setText", new { query, text });
        }

        public void SetValue(TQuery[] query, double value)
        {
            this.Send("setValue", new { query, value });
        }

        public void SetDate(TQuery[] query, DateTime date)
        {
            this.Send("setDate", new { query, date });
        }

        public void Toggle(TQuery[] query, bool value)
        {
            this.Send("toggle", new { query, value });
        }

        public void Swipe(TQuery[] query, SwipeDirection direction)
        {
            this.Send("swipe", new { query, direction = direction.ToString() });
        }

        public void Tap(TQuery[] query, int count, int interval, int duration)
        {
            this.Send("tap", new { query, count, interval, duration });
        }

        public void TapAtLocation(TQuery[] query, int x, int y, int count)
        {
            this.Send("tapAtLocation", new { query, x, y, count });
        }

        public void TapCenterLeft(TQuery[] query)
        {
            this.Send("tapCenterLeft", new { query });
        }

        public void TapCenterRight(TQuery[] query)
        {
            this.Send("tapCenterRight", new { query });
        }

        public void TapAndHold(TQuery[] query)
        {
            this.Send("tapAndHold", new { query });
        }

        public void PinchIn(TQuery[] query, TapPoint point, int distance, int steps)
        {
            this.Send("pinchIn", new { query, point, distance, steps });
        }

        public void PinchOut(TQuery[] query, TapPoint point, int distance, int steps)
        {
            this.Send("pinchOut", new { query, point, distance, steps });
        }

        public void TwoFingerRotate(TQuery[] query, TapPoint point, int angle)
        {
            this.Send("twoFingerRotate", new { query, point, angle });
        }

        public void DragToPoint(TQuery[] query, TapPoint start, TapPoint end, int steps)
        {
            this.Send("dragToPoint", new { query, start, end, steps });
        }

        public void DragToDisplacement(TQuery[] query, TapPoint start, TapPoint displacement, int steps)
        {
            this.Send("dragToDisplacement", new { query, start, displacement, steps });
        }

        public void WaitForElementExists(TQuery[] query, bool exists, int interval, int timeout)
        {
            this.WaitFor(() => this.ElementExists(query) == exists, interval, timeout);
        }

        public void WaitForElementVisible(TQuery[] query, bool visible, int interval, int timeout)
        {
            this.WaitFor(() => this.ElementVisible(query) == visible, interval, timeout);
        }
    }
}
