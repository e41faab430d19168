/*
 * Android handler for two-finger rotation. It answers to the action name "TwoFingerRotate", not to
 * the class name.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class Rotate : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "TwoFingerRotate";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        /// <summary>
        /// Rotates around the integer point X/Y by an integer angle. All three values go through
        /// int.Parse, so a fractional angle such as "45.5" throws FormatException.
        /// </summary>
        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            device.Android.TwoFingerRotate(
                this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses),
                new TapPoint(int.Parse(actionDescriptor["X"]), int.Parse(actionDescriptor["Y"])),
                int.Parse(actionDescriptor["angle"])
            );
        }
    }
}
