// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    /// <summary>
    /// Web calls inside a native app: the native query finds the web view, the web query the
    /// element in its content.
    /// </summary>
    public class HybridWebApi<TQuery> : ApiBase where TQuery : Query
    {
        public HybridWebApi(Agent agent, string deviceId)
            : base(agent, deviceId, "hybrid")
        {
        }

        public void Click(TQuery[] query, WebQuery[] webQuery)
        {
            this.Send("click", new { query, webQuery });
        }

        public void Tap(TQuery[] query, WebQuery[] webQuery, int count, int x, int y)
        {
            this.Send("tap", new { query, webQuery, count, x, y });
        }

        public void TapAtLocation(TQuery[] query, WebQuery[] webQuery, int x, int y, int count)
        {
            this.Send("tapAtLocation", new { query, webQuery, x, y, count });
        }

        public void TapCenterLeft(TQuery[] query, WebQuery[] webQuery)
        {
            this.Send("tapCenterLeft", new { query, webQuery });
        }

        public void TapCenterRight(TQuery[] query, WebQuery[] webQuery)
        {
            this.Send("tapCenterRight", new { query, webQuery });
        }

        public void TapAndHold(TQuery[] query, WebQuery[] webQuery)
        {
            this.Send("tapAndHold", new { query, webQuery });
        }

        public void ScrollToElement(TQuery[] query, WebQuery[] webQuery)
        {
            this.Send("scrollToElement", new { query, webQuery });
        }

        public void SetValue(TQuery[] query, WebQuery[] webQuery, string value)
        {
            this.Send("setValue", new { query, webQuery, value });
        }

        public void SetChecked(TQuery[] query, WebQuery[] webQuery, bool value)
        {
            this.Send("setChecked", new { query, webQuery, value });
        }

        public void SetSelectedValue(TQuery[] query, WebQuery[] webQuery, string[] values)
        {
            this.Send("setSelectedValue", new { query, webQuery, values });
        }

        public string GetAttribute(TQuery[] query, WebQuery[] webQuery, string name)
        {
            return this.Send<string>("getAttribute", new { query, webQuery, name });
        }

        public string GetValue(TQuery[] query, WebQuery[] webQuery)
        {
            return this.Send<string>("getValue", new { query, webQuery });
        }

        public string GetTextContent(TQuery[] query, WebQuery[] webQuery)
        {
            return this.Send<string>("getTextContent", new { query, webQuery });
        }

        public bool GetChecked(TQuery[] query, WebQuery[] webQuery)
        {
            return this.Send<bool>("getChecked", new { query, webQuery });
        }
    }
}
