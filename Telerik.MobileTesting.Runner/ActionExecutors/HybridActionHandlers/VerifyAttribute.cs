/*
 * Checks an attribute of an element in hybrid web content against the descriptor's expected value,
 * using the descriptor's compare type. A mismatch or a missing attribute fails the step by
 * exception.
 */
using System;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class VerifyAttribute<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public VerifyAttribute()
        {
            
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }


        public override bool CanHandleAction(string action)
        {
            return action == "Verify Attribute";
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            TQuery[] nativeQuery;
            WebQuery[] webQuery;
            GetQueries(element, out nativeQuery, out webQuery);

            HybridWebApi<TQuery> webApi = GetWebApi(device);
            string attribute = webApi.GetAttribute(nativeQuery, webQuery, actionDescriptor["Attribute"]);
            // A null attribute means the element lacks it. This throws before the compare type is
            // even parsed, and the message names the attribute.
            if (attribute == null)
            {
                throw new ArgumentException(string.Format("Element doesn't have attribute '{0}'!", actionDescriptor["Attribute"]));
            }
            CompareTypes compareType = ParseEnumSafe<CompareTypes>(actionDescriptor["compareType"]);
            string value = actionDescriptor["value"];
            // The label "Attribute" is passed with the actual value, expected value and compare
            // type. Unknown compareType text reaches here as default(CompareTypes).
            ValueComparer.Compare("Attribute", attribute, value, compareType);
        }
    }
}
