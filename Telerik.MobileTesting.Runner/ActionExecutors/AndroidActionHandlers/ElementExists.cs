/*
 * Android check for "Verify element exists". It asserts that the element's presence matches the
 * descriptor's exists flag and throws a plain Exception when it does not.
 */
using System;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class ElementExists : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Verify element exists";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            AndroidQuery[] query = this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses);
            // Convert.ToBoolean accepts "true" or "false" in any case and turns null into false,
            // so a missing flag asserts that the element is absent.
            bool exists = Convert.ToBoolean(actionDescriptor["exists"]);

            // Exactly one ElementExists call runs. With exists true this test queries the device;
            // with exists false it short-circuits and the next test queries instead.
            if (exists && !device.Android.ElementExists(query))
            {
                throw new Exception("Element does not exist!");
            }

            if (!exists && device.Android.ElementExists(query))
            {
                throw new Exception("Element exists!");
            }
        }
    }
}
