/*
 * Turns a recorded Android "Zoom" step into a zoom on the element found from its find clauses, and
 * ActionExecutor finds this handler by reflection.
 */
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.AndroidActionHandlers
{
    /// <summary>
    /// Zooms the matched element, with the zoom kind converted by ParseEnumSafe.
    /// </summary>
    internal class Zoom : ActionHandler<AndroidDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Zoom";
        }

        public override bool CanHandlePlatform(Data.StepPlatform platform)
        {
            return platform == Data.StepPlatform.Android;
        }

        public override void HandleAction(AndroidDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            // The element is dereferenced here, so a step with an empty element id, and so a null
            // element, throws before anything reaches the device.
            device.Android.Zoom(this.GenerateQuery<AndroidQuery>(element.FindExpression.FindClauses),
                ParseEnumSafe<AndroidZoom>(actionDescriptor["zoomType"]));
        }
    }
}
