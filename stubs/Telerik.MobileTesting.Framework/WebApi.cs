// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    public class WebApi : ApiBase
    {
        public WebApi(Agent agent, string deviceId)
            : base(agent, deviceId, "web")
        {
        }

        public void NavigateToUrl(string url)
        {
            this.Send("navigateToUrl", new { url });
        }

        public void Click(WebQuery[] query)
        {
            this.Send("click", new { query });
        }

        public void Tap(WebQuery[] query, int count, int x, int y)
        {
            this.Send("tap", new { query, count, x, y });
        }

        public void TapAtLocation(WebQuery[] query, int x, int y, int count)
        {
            this.Send("tapAtLocation", new { query, x, y, count });
        }

        public void TapCenterLeft(WebQuery[] query)
        {
            this.Send("tapCenterLeft", new { query });
        }

        public void TapCenterRight(WebQuery[] query)
        {
            this.Send("tapCenterRight", new { query });
        }

        public void TapAndHold(WebQuery[] query)
        {
            this.Send("tapAndHold", new { query });
        }

        public void ScrollToElement(WebQuery[] query)
        {
            this.Send("scrollToElement", new { query });
        }

        public void SetValue(WebQuery[] query, string value)
        {
            this.Send("setValue", new { query, value });
        }

        public void SetChecked(WebQuery[] query, bool value)
        {
            this.Send("setChecked", new { query, value });
        }

        public void SetSelectedValue(WebQuery[] query, string[] values)
        {
            this.Send("setSelectedValue", new { query, values });
        }

        public string GetAttribute(WebQuery[] query, string name)
        {
            return this.Send<string>("getAttribute", new { query, name });
        }

        public string GetValue(WebQuery[] query)
        {
            return this.Send<string>("getValue", new { query });
        }

        public string GetTextContent(WebQuery[] query)
        {
            return this.Send<string>("getTextContent", new { query });
        }

        public bool GetChecked(WebQuery[] query)
        {
            return this.Send<bool>("getChecked", new { query });
        }
    }
}
