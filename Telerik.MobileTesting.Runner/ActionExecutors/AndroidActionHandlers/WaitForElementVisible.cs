/*
 * Android handler for "Wait for element is visible". It passes the element query, the expected
 * visibility, the interval and the timeout to WaitForElementVisible on the device.
 */
using System; 
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class WaitForElementVisible : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Wait for element is visible";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // A missing isVisible becomes false and a missing interval or timeout becomes 0
            // through Convert. Non-boolean or non-integer text such as "1.5" throws
            // FormatException.
            device.Android.WaitForElementVisible(this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses),
                                                    Convert.ToBoolean(actionDescriptor["isVisible"]),
                                                    Convert.ToInt32(actionDescriptor["interval"]),
                                                    Convert.ToInt32(actionDescriptor["timeout"]));
        }
    }
}
