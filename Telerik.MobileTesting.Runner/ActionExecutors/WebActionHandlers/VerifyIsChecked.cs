/*
 * Verifies the checked state of a web element. It reads the state from the device, normalizes the
 * step's "isChecked" entry through bool, and compares both as strings with a fixed Equal check.
 */
using System;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    class VerifyIsChecked : ActionHandler<WebDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Verify element is checked";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            var webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);

            var isChecked = device.Web.GetChecked(webQuery);
            // Going through bool turns text such as "TRUE" or " true " into "True" after ToString,
            // so case and spacing in the step do not cause a mismatch; non-boolean text throws
            // FormatException.
            var expectedIsChecked = Convert.ToBoolean(actionDescriptor["isChecked"]);

            // The step's own compareType is ignored here: the mode is always Equal, and failure
            // messages use the "Property" label.
            ValueComparer.Compare(isChecked.ToString(), expectedIsChecked.ToString(), CompareTypes.Equal);
        }
    }
}
