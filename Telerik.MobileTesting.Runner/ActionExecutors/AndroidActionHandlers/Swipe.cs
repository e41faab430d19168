/*
 * Android handler for "Swipe". It queries the element and swipes it in the direction named by the
 * descriptor.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class Swipe : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Swipe";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The direction text becomes a SwipeDirection through the inherited ParseEnumSafe. The
            // element must be non-null, since its find clauses are read.
            device.Android.Swipe(
                this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses),
                ParseEnumSafe<SwipeDirection>(actionDescriptor["direction"]));
        }
    }
}
