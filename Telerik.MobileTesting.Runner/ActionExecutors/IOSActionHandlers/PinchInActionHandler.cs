/*
 * Performs the generic "PinchIn" step on iOS. It sends the element query, a point built from X and
 * Y, a distance and a step count, all parsed as integers from the action descriptor.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class PinchInActionHandler : ActionHandler<IOSDevice>
    {
        public PinchInActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "PinchIn";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The point, distance and steps are all parsed with int.Parse, so any non-integer
            // value throws before the pinch is sent. This handler puts no bounds on distance or
            // steps.
            device.IOS.PinchIn(
                this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), 
                new TapPoint(int.Parse(actionDescriptor["X"]), int.Parse(actionDescriptor["Y"])), 
                int.Parse(actionDescriptor["distance"]), 
                int.Parse(actionDescriptor["steps"]));
        }
    }
}
