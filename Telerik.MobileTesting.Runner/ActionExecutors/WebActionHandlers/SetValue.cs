/*
 * Handles the "Set value" step on the Web platform. It builds one web query from the element's
 * find clauses and passes the step's text to the device's web API.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers;
using Telerik.MobileTesting.Data.ActionDescriptors;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    /// <summary>
    /// Writes the step's "value" text into the element exactly as given.
    /// </summary>
    class SetValue : ActionHandler<WebDevice>
    {
        public override bool CanHandleAction(string action)
        {
            // Same exact name as the hybrid handler, which is told apart only by its Hybrid
            // platform check.
            return action == "Set value";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {                       
            var webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);
            // No default, trimming or parsing is applied, so an empty or missing value goes
            // through unchanged.
            var value = actionDescriptor["value"];

            device.Web.SetValue(webQuery, value);
        }
    }
}
