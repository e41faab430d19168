/*
 * Android check for "Verify property value". It reads one property of the queried element once and
 * passes it, with the expected value and compare type, to ValueComparer.Compare. This method
 * throws nothing of its own.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using ActionDescriptors = Telerik.MobileTesting.Data.ActionDescriptors;
using Helpers = Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class VerifyProperty : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Verify property value";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            AndroidQuery[] query = this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses);
            // A null property value is compared as an empty string, so expecting "" with Equal
            // passes when GetPropertyValue returns null. Unlike WaitForPropertyValue, nothing is
            // retried.
            string value = device.Android.GetPropertyValue(query, actionDescriptor["property"]) ?? string.Empty;
            var compare = ParseEnumSafe<ActionDescriptors.CompareTypes>(actionDescriptor["compareType"]);
            string expectedValue = actionDescriptor["value"];
            Helpers.ValueComparer.Compare(value, expectedValue, compare);
        }
    }
}
