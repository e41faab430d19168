/*
 * Sets the checked state of an element in hybrid web content. It builds the native and web
 * queries, reads the wanted state from the descriptor's value entry, and passes all three to the
 * web API.
 */
using System;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class SetChecked<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public SetChecked()
        {
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Set checked";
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
            // Convert.ToBoolean accepts "true" or "false" in any case. A missing value gives
            // false, and other text throws FormatException after the queries are already built.
            bool isChecked = Convert.ToBoolean(actionDescriptor["value"]);
            HybridWebApi<TQuery> webApi = GetWebApi(device);
            webApi.SetChecked(nativeQuery, webQuery, isChecked);
        }
    }
}
