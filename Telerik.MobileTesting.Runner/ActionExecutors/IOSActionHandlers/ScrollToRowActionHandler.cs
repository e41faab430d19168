/*
 * Scrolls an iOS table to a row for the generic "Scroll to row" step. It passes the row, the
 * section and a table scroll position from the action descriptor, with the element query, to the
 * device.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class ScrollToRowActionHandler : ActionHandler<IOSDevice>
    {
        public ScrollToRowActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Scroll to row";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The table variant uses IOSTableViewScrollPosition, while the collection handler uses
            // IOSCollectionViewScrollPosition. The same "position" text may therefore map to
            // different enums. Row and section go through int.Parse.
            device.IOS.ScrollToRow(
                this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), 
                int.Parse(actionDescriptor["row"]), 
                int.Parse(actionDescriptor["section"]), 
                this.ParseEnumSafe<IOSTableViewScrollPosition>(actionDescriptor["position"]));
        }
    }
}
