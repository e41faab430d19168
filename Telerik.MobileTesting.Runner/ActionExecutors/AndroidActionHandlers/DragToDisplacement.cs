/*
 * Android handler for "DragToDisplacement". It builds a query from the element's find clauses and
 * drags from a start point by a given offset, split into a set number of steps.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class DragToDisplacement : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "DragToDisplacement";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        /// <summary>
        /// All five values go through int.Parse, so a missing or non-numeric one throws before the
        /// device is touched. The second TapPoint carries displacementX/Y, not an end point as in
        /// DragToPoint.
        /// </summary>
        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            device.Android.DragToDisplacement(
                this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses),
                new TapPoint(int.Parse(actionDescriptor["startX"]), int.Parse(actionDescriptor["startY"])),
                new TapPoint(int.Parse(actionDescriptor["displacementX"]), int.Parse(actionDescriptor["displacementY"])),
                int.Parse(actionDescriptor["steps"])
            );
        }
    }
}
