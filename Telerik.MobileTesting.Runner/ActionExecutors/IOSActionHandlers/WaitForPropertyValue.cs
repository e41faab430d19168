/*
 * Checks through the iOS API's WaitFor whether a named property of an element satisfies a
 * comparison with an expected value. HandleAction reads the queries, property, value and
 * compareType once. It then hands WaitFor a check, along with the interval and timeout. That check
 * reads the property on each call and either returns true or throws IOSApiException carrying the
 * value it saw.
 */
using System.Text.RegularExpressions;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    public class WaitForPropertyValue : ActionHandler<IOSDevice>
    {
        public WaitForPropertyValue()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.IOS;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Wait for property value";
        }

        private bool ComparePropertyValue(string value, string expectedValue, CompareTypes compare)
        {
            // A missing property compares as the empty string, so Equal with an empty expected
            // value matches it.
            if (value == null)
            {
                value = string.Empty;
            }

            switch (compare)
            {
                case CompareTypes.Equal: 
                    return value == expectedValue;
                case CompareTypes.NotEqual:
                    return value != expectedValue;
                case CompareTypes.Contains:
                    return value.Contains(expectedValue);
                case CompareTypes.DoesNotContain:
                    return !value.Contains(expectedValue);
                case CompareTypes.StartWith: 
                    return value.StartsWith(expectedValue);
                case CompareTypes.EndsWith:
                    return value.EndsWith(expectedValue);
                case CompareTypes.RegEx:
                    // Matching ignores case and lets ^ and $ match at line breaks; e.g. "^ok$"
                    // matches "done\nOK".
                    return Regex.IsMatch(value, expectedValue, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            }

            // A compare type with no case above never matches.
            return false;
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Built once, outside the check, so every call reuses the same queries.
            IOSQuery[] nativeQuery = GenerateQuery<IOSQuery>(element.FindExpression.FindClauses);
            string propertyName = actionDescriptor["property"];
            string expectedValue = actionDescriptor["value"];
            CompareTypes compare = ParseEnumSafe<CompareTypes>(actionDescriptor["compareType"]);

            device.IOS.WaitFor(() =>
            {
                string propertyValue = device.IOS.GetPropertyValue(nativeQuery, propertyName);

                if (ComparePropertyValue(propertyValue, expectedValue, compare))
                {
                    return true;
                }

                // A miss is signalled by throwing, not by returning false.
                string message = string.Format("Property value '{0}' does not meet matching criteria.", propertyValue);
                throw new IOSApiException(message);
            }, System.Convert.ToInt32(actionDescriptor["interval"]), System.Convert.ToInt32(actionDescriptor["timeout"]));
        }
    }
}
