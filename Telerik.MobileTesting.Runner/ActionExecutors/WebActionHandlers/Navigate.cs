/*
 * Handles "Navigate to" steps on the web platform by passing the step's "uri" entry to the
 * device's browser navigation; the step's element is not used, so this step needs no target.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers;
using Telerik.MobileTesting.Data.ActionDescriptors;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    class Navigate : ActionHandler<WebDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Navigate to";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {      
            // The uri text is forwarded exactly as stored, with no parsing or validation here.
            device.Web.NavigateToUrl(actionDescriptor["uri"]);
        }
    }
}
