/*
 * Waits on iOS until an element exists or stops existing, for the generic "Wait for element
 * exists" step. It passes the query, a boolean target state, a polling interval and a timeout.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using System;

    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    public class WaitForElementExists : ActionHandler<IOSDevice>
    {
        public WaitForElementExists()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Wait for element exists";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The values are converted in the order exists, interval, timeout. A null value gives
            // false or 0 through Convert rather than throwing, so a missing timeout becomes 0.
            device.IOS.WaitForElementExists(
                this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), 
                Convert.ToBoolean(actionDescriptor["exists"]), 
                Convert.ToInt32(actionDescriptor["interval"]), 
                Convert.ToInt32(actionDescriptor["timeout"]));
        }
    }
}
