/*
 * Runs a user-coded test method for hybrid steps whose action is exactly "Code", passing the
 * descriptor's qualifiedName entry to CodeHandler. Unlike the element handlers, it builds no
 * queries and never calls GetWebApi or touches the device.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class CodedStep<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice> where TQuery : Query where TDevice : Device
    {
        public CodedStep()
        {
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Code";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            CodeHandler.Instance.InvokeTestMethod(actionDescriptor["qualifiedName"]);
        }
    }
}
