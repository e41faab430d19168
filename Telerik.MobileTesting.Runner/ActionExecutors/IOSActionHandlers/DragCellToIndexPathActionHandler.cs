/*
 * Carries out the "Drag cell to index path" step on an iOS device, and only for generic steps. It
 * builds a query from the element's find clauses and passes four integers from the action
 * descriptor to the device's drag-cell call.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class DragCellToIndexPathActionHandler : ActionHandler<IOSDevice>
    {
        public DragCellToIndexPathActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            // The action string is matched by exact, case-sensitive equality, so "drag cell to
            // index path" is not handled here.
            return action == "Drag cell to index path";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Arguments are evaluated left to right, so all four values are parsed before the
            // device call. A non-numeric or null value makes int.Parse throw, and nothing is
            // dragged.
            device.IOS.DragCellToIndexPath(
                this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), 
                int.Parse(actionDescriptor["fromRow"]), 
                int.Parse(actionDescriptor["fromSection"]), 
                int.Parse(actionDescriptor["toRow"]), 
                int.Parse(actionDescriptor["toSection"]));
        }
    }
}
