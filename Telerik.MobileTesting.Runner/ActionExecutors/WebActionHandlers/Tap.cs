using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers;
using Telerik.MobileTesting.Data.ActionDescriptors;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    /// <summary>
    /// Taps the element in the way set by the step's tapType.
    /// </summary>
    class Tap : ActionHandler<WebDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Tap";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDesciptor, Element element)
        {
            int X = 0;
            // X and Y left blank or non-numeric become 0, since TryParse sets its out value to 0
            // on failure.
            int.TryParse(actionDesciptor["X"], out X);
            int Y = 0;
            int.TryParse(actionDesciptor["Y"], out Y);
            int tapCount = 0;
            // tapCount defaults to 1 when missing or not a number. An explicit 0 or a negative
            // value is still passed on.
            var success = int.TryParse(actionDesciptor["tapCount"], out tapCount);
            if (!success)
            {
                tapCount = 1;
            }
            var wQ = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);
            var tapType = ParseEnumSafe<TapType>(actionDesciptor["tapType"]);

            switch (tapType)
            {
                case TapType.Center:
                    // Center taps at 50, 50, the same call Click uses. X and Y are ignored here.
                    device.Web.Tap(wQ, tapCount, 50, 50);
                    break;
                case TapType.AtPorint:
                    // Only AtPorint uses X and Y. Note this call takes tapCount last, unlike Tap.
                    device.Web.TapAtLocation(wQ, X, Y, tapCount);
                    break;
                case TapType.LeftCenter:
                    // LeftCenter, RightCenter and Hold ignore tapCount and coordinates.
                    device.Web.TapCenterLeft(wQ);
                    break;
                case TapType.RightCenter:
                    device.Web.TapCenterRight(wQ);
                    break;
                case TapType.Hold:
                    device.Web.TapAndHold(wQ);
                    break;
                // An unparsed or unknown tapType does nothing, so the step passes without a tap.
                default:
                    break;
            }
        }
    }
}
