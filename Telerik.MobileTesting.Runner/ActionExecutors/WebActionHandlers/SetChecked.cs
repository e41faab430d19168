/*
 * Handles "Set checked" web steps. It locates the element through a WebQuery and sets its checked
 * state to the boolean in the step's "value" entry.
 */
using System;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers;
using Telerik.MobileTesting.Data.ActionDescriptors;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    class SetChecked : ActionHandler<WebDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Set checked";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {                       
            var webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);
            // Parsed before the device is touched: "true" or "false" in any case is accepted,
            // other text throws FormatException, and a null string gives false.
            var value = Convert.ToBoolean(actionDescriptor["value"]);

            device.Web.SetChecked(webQuery, value);
        }
    }
}
