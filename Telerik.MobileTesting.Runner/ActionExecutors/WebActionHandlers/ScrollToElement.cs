/*
 * Handles "Scroll to element" web steps. It translates the target element's find clauses into a
 * WebQuery and asks the device to scroll to that element; nothing else from the step is read.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers;
using Telerik.MobileTesting.Data.ActionDescriptors;

namespace Telerik.MobileTesting.Runner.ActionExecutors.WebActionHandlers
{
    class ScrollToElement : ActionHandler<WebDevice>
    {
        public override bool CanHandleAction(string action)
        {
            return action == "Scroll to element";
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Web;
        }

        public override void HandleAction(WebDevice device, ActionDescriptor actionDescriptor, Element element)
        {
                       
            // Unlike Navigate or Wait, this step needs a non-null element with a FindExpression,
            // because the query is built from its clauses.
            var webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);

            
            device.Web.ScrollToElement(webQuery);
           

        }
    }
}
