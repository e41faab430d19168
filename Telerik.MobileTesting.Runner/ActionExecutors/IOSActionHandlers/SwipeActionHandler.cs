/*
 * Swipes on the element found by the step's find clauses, in a direction read from the step's
 * "direction" text as a SwipeDirection value.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    /// <summary>
    /// Handles the "Swipe" step on the queried element in the direction named by the step.
    /// </summary>
    internal class SwipeActionHandler : ActionHandler<IOSDevice>
    {
        public SwipeActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        /// <summary>
        /// The comparison is exact, so "swipe" in lower case does not match.
        /// </summary>
        public override bool CanHandleAction(string action)
        {
            return action == "Swipe";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Arguments evaluate left to right, so the query is generated before the direction
            // text is parsed.
            device.IOS.Swipe(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), this.ParseEnumSafe<SwipeDirection>(actionDescriptor["direction"]));
        }
    }
}
