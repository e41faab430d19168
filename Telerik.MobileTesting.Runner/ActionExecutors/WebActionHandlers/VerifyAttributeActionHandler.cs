/*
 * Verifies an attribute of a web element. It reads the attribute named by the step's "Attribute"
 * entry from the located element and fails if it is absent. It then compares the attribute with
 * the step's "value" entry under the step's compare type through ValueComparer, whose messages are
 * labelled "Attribute".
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
    class VerifyAttributeActionHandler : ActionHandler<WebDevice>
    {
        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Verify Attribute";
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            var webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);
           
            var value = device.Web.GetAttribute(webQuery, actionDescriptor["Attribute"]);
            // Null counts as a missing attribute. Checking before the compare gives this clearer
            // message instead of letting Contains-style modes in ValueComparer fail on null.
            if (value == null)
            {
                throw new ArgumentException($"Element doesn't have attribute '{actionDescriptor["Attribute"]}'!");
            }
            var compare = ParseEnumSafe<CompareTypes>(actionDescriptor["compareType"]);
            
            var expectedValue = actionDescriptor["value"];

            // A mismatch surfaces as ValueComparer's ArgumentException; returning normally means
            // the step passed.
            ValueComparer.Compare("Attribute", value, expectedValue, compare);
        }       
    }
}
