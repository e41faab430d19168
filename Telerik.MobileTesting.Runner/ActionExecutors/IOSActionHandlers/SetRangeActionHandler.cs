/*
 * Sets a numeric value on an iOS element for the generic "Set Range Value" step. It parses the
 * descriptor's "value" as a double and sends it to the device.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    internal class SetRangeActionHandler : ActionHandler<IOSDevice>
    {
        public SetRangeActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Set Range Value";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // double.Parse follows the current culture, so "0.5" parses only where "." is the
            // decimal separator. Elsewhere "0,5" is expected.
            device.IOS.SetValue(this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses), double.Parse(actionDescriptor["value"]));
        }
    }
}
