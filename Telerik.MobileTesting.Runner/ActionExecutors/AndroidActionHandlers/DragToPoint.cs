/*
 * Android handler for "DragToPoint". It queries the element from its find clauses and drags from
 * startX/startY to endX/endY, split into the given number of steps.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class DragToPoint : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "DragToPoint";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        /// <summary>
        /// Needs a non-null element and five integer descriptor values. int.Parse throws on a
        /// missing or non-numeric value before any drag is sent.
        /// </summary>
        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            device.Android.DragToPoint(
                this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses),
                new TapPoint(int.Parse(actionDescriptor["startX"]), int.Parse(actionDescriptor["startY"])),
                new TapPoint(int.Parse(actionDescriptor["endX"]), int.Parse(actionDescriptor["endY"])),        
                int.Parse(actionDescriptor["steps"])
            );
        }
    }
}
