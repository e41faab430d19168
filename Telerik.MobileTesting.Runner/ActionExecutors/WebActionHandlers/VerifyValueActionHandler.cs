/*
 * Verifies the value of a web element. It reads the value from the located element, fails if there
 * is none, then compares it with the step's "value" entry under the step's compare type.
 */
using System;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;
using WebQuery = Telerik.MobileTesting.Framework.WebQuery;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    class VerifyValueActionHandler : ActionHandler<WebDevice>
    {
        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Verify Value";
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            var webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);

            var value = device.Web.GetValue(webQuery);
            // Null means the element has no value, and this check reports that directly instead of
            // comparing.
            if (value == null)
            {
                throw new ArgumentException("Element doesn't have 'Value' property!");
            }

            var compare = ParseEnumSafe<CompareTypes>(actionDescriptor["compareType"]);

            var expectedValue = actionDescriptor["value"];

            // The two-argument overload labels failure messages "Property".
            ValueComparer.Compare(value, expectedValue, compare);
        }
    }
}
