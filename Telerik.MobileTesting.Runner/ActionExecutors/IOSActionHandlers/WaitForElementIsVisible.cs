/*
 * Calls the iOS API's WaitForElementVisible with queries built from the element's own find
 * clauses, not its parent's as in hybrid steps. It also passes isVisible, interval and timeout
 * from the descriptor.
 */
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Data;

namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    public class WaitForElementIsVisible : ActionHandler<IOSDevice>
    {
        public WaitForElementIsVisible()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.IOS;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Wait for element is visible";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Arguments are converted left to right before the call. A missing isVisible becomes
            // false, a missing interval or timeout becomes 0, and non-numeric text throws
            // FormatException.
            device.IOS.WaitForElementVisible(
                GenerateQuery<IOSQuery>(element.FindExpression.FindClauses),
                System.Convert.ToBoolean(actionDescriptor["isVisible"]),
                System.Convert.ToInt32(actionDescriptor["interval"]),
                System.Convert.ToInt32(actionDescriptor["timeout"]));
        }
    }
}
