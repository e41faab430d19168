/*
 * Clicks an element in a hybrid app's web content. GetQueries turns the parent's find clauses into
 * native queries and the element's own into web queries, and both go to the web API in one Click
 * call.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class Click<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice> where TQuery : Query where TDevice : Device
    {
        public Click()
        {
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Click";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            TQuery[] nativeQuery;
            WebQuery[] webQuery;
            GetQueries(element, out nativeQuery, out webQuery);
            HybridWebApi<TQuery> webApi = GetWebApi(device);
            // Needs an Android or iOS hybrid device whose web API matches TQuery, because
            // GetWebApi otherwise returns null.
            webApi.Click(nativeQuery, webQuery);
        }
    }
}
