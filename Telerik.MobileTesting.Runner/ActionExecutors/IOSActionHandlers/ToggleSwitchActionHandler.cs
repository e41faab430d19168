/*
 * Sets an iOS switch for the generic "Toggle Switch" step. It passes the element query and a
 * boolean parsed from the descriptor's "toggle" value to the device.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class ToggleSwitchActionHandler : ActionHandler<IOSDevice>
    {
        public ToggleSwitchActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Toggle Switch";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // bool.Parse accepts "true" or "false" in any case but throws on null.
            // Convert.ToBoolean, used by the verify handlers, would return false there instead.
            device.IOS.Toggle(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), bool.Parse(actionDescriptor["toggle"]));
        }
    }
}
