/*
 * Turns a recorded Android "Press hardware key" step into one key press on the device, and
 * ActionExecutor finds this handler by reflection.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    /// <summary>
    /// Presses a hardware key, with the key name converted by ParseEnumSafe.
    /// </summary>
    internal class PressHardwareKey : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            // The match is exact and case-sensitive, spaces included.
            return action == "Press hardware key";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The element is never read, so a step with no target, which arrives with a null
            // element, still runs.
            var keyCode = ParseEnumSafe<AndroidKeyCode>(actionDescriptor["keyCode"]);
            device.Android.PressHardwareKey(keyCode);
        }
    }
}
