/*
 * Scrolls an iOS collection to an item for the generic "Scroll to item" step. The item and section
 * come from the action descriptor as integers, and the scroll position comes from an enum name.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class ScrollToItemActionHandler : ActionHandler<IOSDevice>
    {
        public ScrollToItemActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Scroll to item";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The position text is turned into IOSCollectionViewScrollPosition through
            // ParseEnumSafe. The item and section go through int.Parse, which throws on
            // non-integer text.
            device.IOS.ScrollToItem(
                this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), 
                int.Parse(actionDescriptor["item"]), 
                int.Parse(actionDescriptor["section"]), 
                this.ParseEnumSafe<IOSCollectionViewScrollPosition>(actionDescriptor["position"]));
        }
    }
}
