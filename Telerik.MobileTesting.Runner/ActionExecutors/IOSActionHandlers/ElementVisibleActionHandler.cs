/*
 * Asserts that an iOS element is visible or hidden, for the generic "Verify element is visible"
 * step. The expected state is a boolean from the action descriptor. When the device's visibility
 * answer disagrees, the handler throws an exception, which fails the step.
 */
namespace Telerik.MobileTesting.Runner.ActionExecutors.IOSActionHandlers
{
    using System;

    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;
    using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

    public class ElementVisibleActionHandler : ActionHandler<IOSDevice>
    {
        public ElementVisibleActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Generic;
        }

        public override bool CanHandleAction(string action)
        {
            return action == "Verify element is visible";
        }

        public override void HandleAction(IOSDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            var query = this.GenerateQuery<IOSQuery>(element.FindExpression.FindClauses);
            // A missing "isVisible" value gives false through Convert.ToBoolean. The step then
            // asserts that the element is not visible.
            var shouldBeVisible = Convert.ToBoolean(actionDescriptor["isVisible"]);

            // Only one branch reaches the device, because shouldBeVisible short-circuits each
            // condition. The two branches are mutually exclusive, so at most one exception is
            // thrown.
            if (shouldBeVisible && !device.IOS.ElementVisible(query))
            {
                throw new Exception("Element is not visible!");
            }

            if (!shouldBeVisible && device.IOS.ElementVisible(query))
            {
                throw new Exception("Element is visible!");
            }
        }
    }
}
