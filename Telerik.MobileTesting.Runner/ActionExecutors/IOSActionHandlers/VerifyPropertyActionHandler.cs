/*
 * Checks a property of an iOS element for the generic "Verify property value" step. It reads the
 * named property from the device, compares it with the expected text, and uses the comparison type
 * from the descriptor.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ActionDescriptors;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class VerifyPropertyActionHandler : ActionHandler<IOSDevice>
    {
        public VerifyPropertyActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Verify property value";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            var query = this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses);
            // The property name from the descriptor is sent as-is, and the device returns its
            // value for the queried element.
            var actual = device.IOS.GetPropertyValue(query, actionDescriptor["property"]);
            // A null property value becomes an empty string. The comparison then always gets a
            // string, and an empty expected value can match a property that has no value.
            if (actual == null)
            {
                actual = string.Empty;
            }

            var compare = this.ParseEnumSafe<CompareTypes>(actionDescriptor["compareType"]);
            var expected = actionDescriptor["value"];
            // Actual comes first and expected second, so order-sensitive compare types read as
            // "actual compared to expected".
            ValueComparer.Compare(actual, expected, compare);
        }
    }
}
