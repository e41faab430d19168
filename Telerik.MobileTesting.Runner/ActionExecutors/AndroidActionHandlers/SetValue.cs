/*
 * Android handler for "Set value". It parses the descriptor's value as a double and sets it on the
 * queried element.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class SetValue : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Set value";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            AndroidQuery[] query = this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses);
            // double.Parse uses the current culture, so "1.5" means one and a half only where the
            // dot is the decimal separator. Bad input throws FormatException.
            double value = double.Parse(actionDescriptor["value"]);
            device.Android.SetValue(query, value);
        }
    }
}
