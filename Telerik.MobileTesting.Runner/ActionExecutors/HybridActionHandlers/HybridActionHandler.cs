/*
 * Base for hybrid handlers. It fixes the platform check to Hybrid and gives subclasses the two
 * steps most of them take: building native and web queries for an element, and fetching the
 * device's web API.
 */
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors.HybridActionHandlers
{
    internal abstract class HybridActionHandler<TQuery, TDevice> : ActionHandler<TDevice>
        where TQuery : Query
        where TDevice : Device
    {
        protected HybridActionHandler()
        {
        }

        public override bool CanHandlePlatform(StepPlatform platform)
        {
            return platform == StepPlatform.Hybrid;
        }

        protected virtual HybridWebApi<TQuery> GetWebApi(Device device)
        {
            // The as cast yields null when Web is not a HybridWebApi of TQuery, and devices of
            // neither hybrid type also get null.
            if (device is AndroidHybridDevice)
            {
                return ((AndroidHybridDevice) device).Web as HybridWebApi<TQuery>;
            }

            if (device is IOSHybridDevice)
            {
                return ((IOSHybridDevice) device).Web as HybridWebApi<TQuery>;
            }

            return null;
        }

        protected virtual void GetQueries(Element element, out TQuery[] nativeQuery, out WebQuery[] webQuery)
        {
            // element.Parent must be set, since its find clauses supply the native queries.
            nativeQuery = GenerateQuery<TQuery>(element.Parent.FindExpression.FindClauses);
            webQuery = GenerateQuery<WebQuery>(element.FindExpression.FindClauses);
        }
    }
}
