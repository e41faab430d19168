/*
 * Asks the hybrid web API to scroll to an element, using the query split shared by hybrid element
 * steps. The parent's find clauses become native queries, the element's own become web queries,
 * and both go to ScrollToElement together.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class ScrollToElement<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public ScrollToElement()
        {
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Scroll to element";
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
            webApi.ScrollToElement(nativeQuery, webQuery);
        }
    }
}
