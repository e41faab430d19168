/*
 * Shared handler for code steps. It matches only the exact action name "Code" and runs the test
 * method named by the descriptor's qualifiedName entry, leaving the platform check to subclasses.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.CommonHandlers
{
    public abstract class CodeStepActionHandler<TDevice> : ActionHandler<TDevice> where TDevice : Device
    {
        protected CodeStepActionHandler()
        {
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Code";
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            CodeHandler.Instance.InvokeTestMethod(actionDescriptor["qualifiedName"]);
        }
    }
}
