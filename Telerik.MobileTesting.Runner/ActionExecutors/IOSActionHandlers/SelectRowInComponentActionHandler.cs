/*
 * Selects a row within one component of an iOS element for the generic "Select row in component"
 * step. The row and component indices come from the action descriptor.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class SelectRowInComponentActionHandler : ActionHandler<IOSDevice>
    {
        public SelectRowInComponentActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Select row in component";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The row index comes before the component index in this call. Both go through
            // int.Parse, so empty or non-numeric values throw.
            device.IOS.SelectRowInComponent(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), int.Parse(actionDescriptor["row"]), int.Parse(actionDescriptor["component"]));
        }
    }
}
