/*
 * Selects a table row on iOS for the generic "Select row" step. The row and section are parsed as
 * integers from the action descriptor and sent with the element query to the device.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class SelectRowActionHandler : ActionHandler<IOSDevice>
    {
        public SelectRowActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Select row";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The arguments are passed as row, then section, matching the keys "row" and
            // "section". int.Parse throws on bad text.
            device.IOS.SelectRow(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), int.Parse(actionDescriptor["row"]), int.Parse(actionDescriptor["section"]));
        }
    }
}
