/*
 * Reads an element's text content from hybrid web content and compares it with the descriptor's
 * value using the descriptor's compare type. The queries follow the hybrid split: the parent's
 * find clauses give native queries and the element's own give web queries.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ActionDescriptors;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;
using Telerik.MobileTesting.Runner.ActionExecutors.Helpers;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal class VerifyTextContent<TQuery, TDevice> : HybridActionHandler<TQuery, TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        public VerifyTextContent()
        {
            
        }
        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }


        public override bool CanHandleAction(string action)
        {
            return action == "Verify Text Content";
        }

        public override void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element)
        {
            TQuery[] nativeQuery;
            WebQuery[] webQuery;
            GetQueries(element, out nativeQuery, out webQuery);

            HybridWebApi<TQuery> webApi = GetWebApi(device);
            string textContent = webApi.GetTextContent(nativeQuery, webQuery);
            // Unrecognised compareType text falls back to default(CompareTypes) instead of
            // throwing.
            CompareTypes compareType = ParseEnumSafe<CompareTypes>(actionDescriptor["compareType"]);
            string value = actionDescriptor["value"];
            // The label "TextContent" goes with the actual and expected text into ValueComparer,
            // which decides the outcome.
            ValueComparer.Compare("TextContent", textContent, value, compareType);
        }
    }
}
