/*
 * Pauses the iOS device for the generic "Wait" step, for the number of units given in "waitTime".
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using System;

    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;

    public class Wait : ActionHandler<IOSDevice>
    {
        public Wait()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Wait";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Convert.ToInt32 turns a null waitTime into 0, so the wait becomes zero. Non-numeric
            // text throws FormatException.
            var time = Convert.ToInt32(actionDescriptor["waitTime"]);
            device.IOS.Wait(time);
        }
    }
}
