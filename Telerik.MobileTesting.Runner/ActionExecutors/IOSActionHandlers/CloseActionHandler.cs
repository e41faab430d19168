/*
 * Handles the iOS "Close" action by calling Close on the device's iOS API. It reads nothing from
 * the descriptor or the element, and it matches only the IOS platform, not Hybrid.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    internal class CloseActionHandler : ActionHandler<IOSDevice>
    {
        public CloseActionHandler()
        {
            
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.IOS;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Close";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            device.IOS.Close();
        }
    }
}
