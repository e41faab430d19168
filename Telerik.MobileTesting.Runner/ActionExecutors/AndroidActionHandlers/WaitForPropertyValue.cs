/*
 * Android handler for "Wait for property value". It polls a property of the queried element
 * through device.Android.WaitFor until the value meets a comparison against the expected value.
 * The query, property name, expected value and compare type are fixed once; only the property read
 * repeats on each poll.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class WaitForPropertyValue : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Wait for property value";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        /// <summary>
        /// Comparisons are case-sensitive except Like, which runs expectedValue as a regular
        /// expression with IgnoreCase and Multiline. For example, "Hello World" fails Contains
        /// "world" but passes Like "world", and Like "^World" matches "Hello\nWorld". A null
        /// property value compares as empty, and an unknown compare type returns false.
        /// </summary>
        private bool ComparePropertyValue(string value, string expectedValue, CompareTypes compare)
        {
            if (value == null)
                value = string.Empty;
            switch (compare)
            {
                case CompareTypes.Equal:
                    return value == expectedValue;

                case CompareTypes.NotEqual:
                    return value != expectedValue;

                case CompareTypes.Contains:
                    return value.Contains(expectedValue);

                case CompareTypes.NotContains:
                    return !value.Contains(expectedValue);

                case CompareTypes.StartsWith:
                    return value.StartsWith(expectedValue);

                case CompareTypes.EndWith:
                    return value.EndsWith(expectedValue);

                case CompareTypes.Like:
                    return Regex.IsMatch(value, expectedValue, RegexOptions.Multiline | RegexOptions.IgnoreCase);

                default: return false;
            }
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            var query = this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses);
            var propertyName = actionDescriptor["property"];
            var expectedValue = actionDescriptor["value"];
            CompareTypes compare = ParseEnumSafe<CompareTypes>(actionDescriptor["compareType"]);

            // A mismatch throws AndroidApiException carrying the value just read instead of
            // returning false, so this lambda never returns false.
            Func<bool> comparePropertyValue = () =>
            {
                var value = device.Android.GetPropertyValue(query, propertyName);
                if (ComparePropertyValue(value, expectedValue, compare))
                {
                    return true;
                }
                else
                {
                    var message = string.Format("Property value '{0}' does not meet matching criteria.", value);
                    throw new AndroidApiException(message);
                }
            };

            // interval and timeout come from Convert.ToInt32, so missing values become 0.
            device.Android.WaitFor(comparePropertyValue, Convert.ToInt32(actionDescriptor["interval"]), Convert.ToInt32(actionDescriptor["timeout"]));
        }
    }
}
