/*
 * Types text into an iOS element for the generic "Type text" step. It sends the descriptor's
 * "value" unchanged, with an integer "delay", to the device's typing call.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class TypeTextActionHandler : ActionHandler<IOSDevice>
    {
        public TypeTextActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Type text";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The text is not parsed or trimmed. The delay must be integer text, or int.Parse
            // throws before any text is typed.
            device.IOS.TypeText(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), actionDescriptor["value"], int.Parse(actionDescriptor["delay"]));
        }
    }
}
