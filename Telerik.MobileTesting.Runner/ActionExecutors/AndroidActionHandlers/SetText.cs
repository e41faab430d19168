/*
 * Android handler for "Set text". It sends the descriptor's text string unchanged to the element
 * found by the element's find clauses.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class SetText : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Set text";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The element must be non-null, since its find clauses are read first. The text is not
            // checked or trimmed here.
            AndroidQuery[] query = this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses);
            string text = actionDescriptor["text"];
            device.Android.SetText(query, text);
        }
    }
}
