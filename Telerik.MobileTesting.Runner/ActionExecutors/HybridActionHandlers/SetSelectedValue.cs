/*
 * Selects one or more values on an element in hybrid web content. The descriptor's value entry is
 * turned into a list and passed to the web API along with the native and web queries.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class SetSelectedValue<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public SetSelectedValue()
        {
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Set Selected Value";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The value is split on commas without trimming, so "a,b" gives two values and "a, b"
            // gives "a" and " b". The split happens before any device call.
            string[] value = actionDescriptor["value"].Split(',');
            TQuery[] nativeQuery;
            WebQuery[] webQuery;
            GetQueries(element, out nativeQuery, out webQuery);
            HybridWebApi<TQuery> webApi = GetWebApi(device);
            webApi.SetSelectedValue(nativeQuery, webQuery, value);
        }
    }
}
