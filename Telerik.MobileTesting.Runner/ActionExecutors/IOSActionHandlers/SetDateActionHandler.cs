/*
 * Sets a date on an iOS element for the generic "Set date" step. The date text from the action
 * descriptor is parsed into a DateTime and passed with the element query.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using System;

    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;
    using Telerik.MobileTesting.Runtime;

    internal class SetDateActionHandler : ActionHandler<IOSDevice>
    {
        public SetDateActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Set date";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // DateTime.Parse uses the current culture. A value like "03/04/2024" can therefore
            // mean March 4 or April 3, depending on the machine running the step.
            device.IOS.SetDate(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), DateTime.Parse(actionDescriptor["date"]));
        }
    }
}
