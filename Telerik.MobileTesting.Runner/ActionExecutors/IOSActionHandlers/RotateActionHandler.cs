/*
 * Performs the generic "TwoFingerRotate" step on iOS. A point from X and Y and an integer angle
 * are parsed from the action descriptor and passed with the element query to the device's rotate
 * call.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class RotateActionHandler : ActionHandler<IOSDevice>
    {
        public RotateActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "TwoFingerRotate";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The angle must be a whole number, since int.Parse rejects "45.5". Its units and sign
            // convention are whatever TwoFingerRotate expects.
            device.IOS.TwoFingerRotate(
                this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), 
                new TapPoint(int.Parse(actionDescriptor["X"]), int.Parse(actionDescriptor["Y"])), 
                int.Parse(actionDescriptor["angle"]));
        }
    }
}
