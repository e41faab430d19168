/*
 * Runs the "DragToDisplacement" step on iOS for generic steps. A start point, a displacement pair
 * and a step count are read from the action descriptor as integers and sent, with the element
 * query, to the device's drag call.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class DragToDisplacementActionHandler : ActionHandler<IOSDevice>
    {
        public DragToDisplacementActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "DragToDisplacement";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            var startPoint = new TapPoint(int.Parse(actionDescriptor["startX"]), int.Parse(actionDescriptor["startY"]));
            // TapPoint here carries the displacementX and displacementY pair rather than a second
            // screen position. This is how the call differs from the DragToPoint handler.
            var displacement = new TapPoint(
                int.Parse(actionDescriptor["displacementX"]), int.Parse(actionDescriptor["displacementY"]));
            // steps is passed through unchecked; a zero or negative count is left to the device
            // call to handle.
            var steps = int.Parse(actionDescriptor["steps"]);
            device.IOS.DragToDisplacement(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), startPoint, displacement, steps);
        }
    }
}
