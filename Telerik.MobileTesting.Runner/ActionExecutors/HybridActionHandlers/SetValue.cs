/*
 * Handles the "Set value" step for hybrid steps. It accepts only that action name on the Hybrid
 * platform, gets native and web queries for the element, and then passes the recorded text to the
 * device's hybrid web API.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    /// <summary>
    /// Types the recorded text into a web element inside the hybrid view.
    /// </summary>
    internal class SetValue<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public SetValue()
        {
        }

        public override bool CanHandleAction(string action)
        {
            // This is an exact, case-sensitive match, so "Set Value" or "set value" is not handled
            // here.
            return action == "Set value";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            TQuery[] nativeQuery;
            WebQuery[] webQuery;
            // Both query arrays must be filled before the API call, which takes them together.
            GetQueries(element, out nativeQuery, out webQuery);
            // Passed as recorded, with no parsing or trimming.
            string value = actionDescriptor["value"];
            HybridWebApi<TQuery> webApi = GetWebApi(device);
            webApi.SetValue(nativeQuery, webQuery, value);
        }
    }
}
