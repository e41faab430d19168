/*
 * Pauses the Android device for the step's waitTime value, once the runner picks this handler for
 * the "Wait" action on the Android platform.
 */
using System;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    /// <summary>
    /// Pauses for a fixed time on the device; a missing value becomes 0 through Convert.
    /// </summary>
    internal class Wait : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Wait";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Text that is not a whole number, such as "2s", makes Convert.ToInt32 throw a
            // FormatException, and a value beyond the Int32 range throws an OverflowException.
            int waitTime = Convert.ToInt32(actionDescriptor["waitTime"]);
            device.Android.Wait(waitTime);
        }
    }
}
