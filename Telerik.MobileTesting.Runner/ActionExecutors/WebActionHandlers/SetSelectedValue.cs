/*
 * Handles "Set Selected Value" web steps. It splits the step's "value" entry on commas and passes
 * the resulting array to the device, so one step can set several values on the located element.
 */
using System;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers;
using Telerik.MobileTesting.Data.ActionDescriptors;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    class SetSelectedValue : ActionHandler<WebDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Set Selected Value";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {                       
            var webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);
            // Split keeps spaces and empty pieces: "a, b" gives "a" and " b", "a,,b" gives three
            // entries, and a single value cannot itself contain a comma.
            var values = actionDescriptor["value"].Split(',');

            device.Web.SetSelectedValue(webQuery, values);
        }
    }
}
