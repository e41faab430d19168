/*
 * Handles the generic "Select selection item" step on iOS. It does not use a dedicated select
 * call; it taps the subview at an integer index inside the queried element.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class SelectSelectionItemActionHandler : ActionHandler<IOSDevice>
    {
        public SelectSelectionItemActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Select selection item";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The "index" value is parsed with int.Parse and given to TapSubviewAtIndex. The
            // selection therefore depends on the subview order the device reports.
            device.IOS.TapSubviewAtIndex(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), int.Parse(actionDescriptor["index"]));
        }
    }
}
