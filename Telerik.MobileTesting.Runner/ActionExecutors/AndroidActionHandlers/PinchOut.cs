/*
 * Android handler for "PinchOut". It queries the element and pinches out around X/Y over the given
 * distance, in the given number of steps.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class PinchOut : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "PinchOut";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        /// <summary>
        /// Each of the four values must parse as an int. A missing, fractional or non-numeric value
        /// throws from int.Parse before any pinch is sent.
        /// </summary>
        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            device.Android.PinchOut(
                this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses),
                new TapPoint(int.Parse(actionDescriptor["X"]), int.Parse(actionDescriptor["Y"])),
                int.Parse(actionDescriptor["distance"]),
                int.Parse(actionDescriptor["steps"])
            );
        }
    }
}
