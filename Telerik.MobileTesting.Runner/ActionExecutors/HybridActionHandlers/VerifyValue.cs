/*
 * Reads a hybrid element's value through the web API and compares it with the descriptor's
 * expected value under the descriptor's compare type.
 */
using System;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class VerifyValue<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public VerifyValue()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Verify Value";
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            TQuery[] nativeQuery;
            WebQuery[] webQuery;
            GetQueries(element, out nativeQuery, out webQuery);

            HybridWebApi<TQuery> webApi = GetWebApi(device);
            string value = webApi.GetValue(nativeQuery, webQuery);
            // A null value is taken to mean the element has no Value property, and it ends the
            // step with ArgumentException before any comparison.
            if (value == null)
            {
                throw new ArgumentException("Element doesn't have 'Value' property!");
            }
            CompareTypes compareType = ParseEnumSafe<CompareTypes>(actionDescriptor["compareType"]);
            string expectedValue = actionDescriptor["value"];
            // This uses the comparer overload without a label, unlike the attribute and text
            // checks. Unknown compareType text arrives here as default(CompareTypes).
            ValueComparer.Compare(value, expectedValue, compareType);
        }
    }
}
