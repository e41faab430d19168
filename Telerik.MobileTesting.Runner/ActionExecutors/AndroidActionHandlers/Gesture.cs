/*
 * Android handler for "Gesture". It queries the element and forwards the descriptor's touches
 * string, unparsed, to a Gesture call with the same shape as the AndroidApiExtensions method,
 * which sends it as an "android.touches" command.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    internal class Gesture : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Gesture";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            AndroidQuery[] query = this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses);
            var touches = actionDescriptor["touches"];
            device.Android.Gesture(query, touches);            
        }
    }
}
