/*
 * Handles "Wait" web steps by converting the step's "waitTime" entry to an integer and passing it
 * to the device's wait. The step's element is not used.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using System;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    public class Wait : ActionHandler<WebDevice>
    {
        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Wait";
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Convert.ToInt32 throws FormatException on non-numeric text and OverflowException
            // outside the int range, and a null string gives 0.
            var waitTime = Convert.ToInt32(actionDescriptor["waitTime"]);

            device.Web.Wait(waitTime);                               
        }
    }
}
