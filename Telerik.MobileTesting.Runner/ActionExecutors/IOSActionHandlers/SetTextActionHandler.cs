/*
 * Replaces the text of the element found by the step's find clauses with the step's "text" value,
 * which goes to the device without conversion.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    /// <summary>
    /// Handles the "Set text" step by setting the element's text to the step's "text" value as
    /// recorded.
    /// </summary>
    internal class SetTextActionHandler : ActionHandler<IOSDevice>
    {
        public SetTextActionHandler()
        {
        }

        /// <summary>
        /// As with the other handlers here, only the generic platform is accepted.
        /// </summary>
        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Set text";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // Nothing is parsed here, so unlike the numeric steps this line raises no format error
            // for unusual text.
            device.IOS.SetText(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), actionDescriptor["text"]);
        }
    }
}
