/*
 * Runs a recorded gesture on the device: the element's find clauses become an iOS query, and the
 * step's touches string goes along with it unparsed.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    /// <summary>
    /// Handles the "Gesture" step, passing the recorded touches string through to the device
    /// unchanged.
    /// </summary>
    internal class GestureActionHandler : ActionHandler<IOSDevice>
    {
        public GestureActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so only the action name "Gesture" selects
        /// this handler.
        /// </summary>
        public override bool CanHandleAction(string action)
        {
            return action == "Gesture";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Arguments evaluate left to right, so the query is built before the touches value is
            // read.
            device.IOS.Gesture(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), actionDescriptor["touches"]);
        }
    }
}
