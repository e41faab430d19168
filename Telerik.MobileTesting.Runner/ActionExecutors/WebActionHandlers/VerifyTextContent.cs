/*
 * Verifies the text content of a web element. It reads the text from the located element, then
 * compares it with the step's "value" entry under the step's compare type through ValueComparer,
 * whose messages are labelled "TextContent".
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    class VerifyTextContent : ActionHandler<WebDevice>
    {
        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Verify Text Content";
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            var webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);
            // There is no null check here, unlike Verify Value and Verify Attribute: a null text
            // reaches ValueComparer, where Equal and NotEqual compare it as null.
            var value = device.Web.GetTextContent(webQuery);

            // Any mode from the step applies, including Matches, which runs "value" as a
            // case-insensitive multiline regex.
            var compare = ParseEnumSafe<CompareTypes>(actionDescriptor["compareType"]);
            var expectedValue = actionDescriptor["value"];
            ValueComparer.Compare("TextContent", value, expectedValue, compare);
        }        
    }
}
