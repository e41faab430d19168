/*
 * Runs the "DragToPoint" step on iOS for generic steps. An absolute start point, an absolute end
 * point and a step count are parsed from the action descriptor and passed with the element query
 * to the device's drag call.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class DragToPointActionHandler : ActionHandler<IOSDevice>
    {
        public DragToPointActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "DragToPoint";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Each coordinate goes through int.Parse, so a value such as "12.5" or an empty string
            // throws before any drag starts.
            var startPoint = new TapPoint(int.Parse(actionDescriptor["startX"]), int.Parse(actionDescriptor["startY"]));
            var endPoint = new TapPoint(int.Parse(actionDescriptor["endX"]), int.Parse(actionDescriptor["endY"]));
            // steps is handed on unchanged; this handler places no range on it.
            var steps = int.Parse(actionDescriptor["steps"]);
            device.IOS.DragToPoint(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), startPoint, endPoint, steps);
        }
    }
}
