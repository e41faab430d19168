/*
 * Selects an item in an iOS collection for the generic "Select item" step. The item and section
 * indices from the action descriptor are passed with the element query to the device's select
 * call.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class SelectItemActionHandler : ActionHandler<IOSDevice>
    {
        public SelectItemActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Select item";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Both indices go through int.Parse, so a missing or non-numeric value throws before
            // anything is selected.
            device.IOS.SelectItem(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), int.Parse(actionDescriptor["item"]), int.Parse(actionDescriptor["section"]));
        }
    }
}
