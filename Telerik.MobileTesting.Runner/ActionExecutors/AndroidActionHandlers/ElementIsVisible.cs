/*
 * Android check for "Verify element is visible". It asserts that the element's visibility matches
 * the descriptor's isVisible flag and throws a plain Exception on a mismatch.
 */
using System;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class ElementIsVisible : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Verify element is visible";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            AndroidQuery[] query = this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses);
            // Convert.ToBoolean reads "True" or "false" in any case and turns null into false, so
            // a missing flag expects the element to be hidden.
            bool isVisible = Convert.ToBoolean(actionDescriptor["isVisible"]);

            // Only one ElementVisible query is made. A true flag evaluates this condition; a false
            // flag short-circuits it and evaluates the next condition.
            if (isVisible && !device.Android.ElementVisible(query))
            {
                throw new Exception("Element is not visible!");
            }

            if (!isVisible && device.Android.ElementVisible(query))
            {
                throw new Exception("Element is visible!");
            }
        }
    }
}
