/*
 * Pauses a hybrid step through the web API for the descriptor's waitTime. It builds no queries, so
 * the element plays no part, but the device must still be a hybrid type for GetWebApi.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class Wait<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public Wait()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Wait";
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Convert.ToInt32 turns a missing waitTime into 0 and throws FormatException on
            // non-numeric text.
            int time = System.Convert.ToInt32(actionDescriptor["waitTime"]);
            HybridWebApi<TQuery> webApi = GetWebApi(device);
            webApi.Wait(time);
        }
    }
}
