/*
 * Starts an app on the device from the step's "appId" value, passing the text as stored without
 * building any element query.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    /// <summary>
    /// Handles the "Launch" step, starting the app named by the step's "appId" value.
    /// </summary>
    internal class LaunchActionHandler : ActionHandler<IOSDevice>
    {
        public LaunchActionHandler()
        {
        }

        /// <summary>
        /// Only steps marked with the generic platform reach this handler.
        /// </summary>
        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Launch";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The element argument is never read, so a launch step works without a find
            // expression.
            device.IOS.Launch(actionDescriptor["appId"]);
        }
    }
}
