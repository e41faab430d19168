/*
 * Asserts that an iOS element exists or does not exist, for the generic "Verify element exists"
 * step. The expected state is read from the action descriptor. A mismatch with the device's answer
 * is reported by throwing, which fails the step.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using System;

    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    public class ElementExist : ActionHandler<IOSDevice>
    {
        public ElementExist()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Verify element exists";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            var query = this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses);
            // Convert.ToBoolean accepts "true" or "false" in any letter case and turns null into
            // false. Any other text throws FormatException.
            var shouldExist = Convert.ToBoolean(actionDescriptor["exists"]);

            // Because && short-circuits, the device is asked about the element in only one of the
            // two checks. Each step therefore makes one existence query.
            if (shouldExist && !device.IOS.ElementExists(query))
            {
                throw new Exception("Element does not exist!");
            }

            // With "exists" set to false, the step passes only when the query finds nothing. For
            // example, a deleted row should no longer match.
            if (!shouldExist && device.IOS.ElementExists(query))
            {
                throw new Exception("Element exists!");
            }
        }
    }
}
