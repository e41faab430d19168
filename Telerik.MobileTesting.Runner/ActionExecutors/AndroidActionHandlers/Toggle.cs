/*
 * Android handler for "Toggle". It sets the queried element's toggle state to the descriptor's
 * toggleValue.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class Toggle : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Toggle";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // bool.Parse accepts "true" or "False" in any case, but throws on other text and on
            // null, unlike the Convert.ToBoolean used by the verify handlers.
            device.Android.Toggle(this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses),
                bool.Parse(actionDescriptor["toggleValue"]));
        }
    }
}
