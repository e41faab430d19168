/*
 * Presses a keyboard key by turning the step's "keyType" text into an IOSKeyType and sending it to
 * the device.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    /// <summary>
    /// Handles the "Press key" step, pressing the keyboard key named by the step's "keyType" value.
    /// </summary>
    internal class PressKeyActionHandler : ActionHandler<IOSDevice>
    {
        public PressKeyActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        /// <summary>
        /// The match is exact and case-sensitive, so "Press key" with that spacing and casing is
        /// the only name accepted.
        /// </summary>
        public override bool CanHandleAction(string action)
        {
            return action == "Press key";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The element argument goes unused, so the step's find expression has no effect on
            // which key is pressed.
            device.IOS.PressKey(this.ParseEnumSafe<IOSKeyType>(actionDescriptor["keyType"]));
        }
    }
}
