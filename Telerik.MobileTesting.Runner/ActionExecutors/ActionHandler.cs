/*
 * Base contract for step handlers. A caller asks whether a handler matches an action name and a
 * platform, then passes it a typed device, the step's descriptor and its element. Subclasses share
 * two helpers: one builds queries from find clauses, and one reads enum names without throwing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Framework;

namespace Telerik.MobileTesting.Runner.ActionExecutors
{
    public abstract class ActionHandler<TDevice> where TDevice : Device
    {
        public abstract bool CanHandleAction(string action);

        public abstract bool CanHandlePlatform(StepPlatform platform);

        public abstract void HandleAction(TDevice device, ActionDescriptor actionDescriptor, Element element);

        protected ActionHandler()
        {
        }

        protected TQuery[] GenerateQuery<TQuery>(IEnumerable<FindClause> findClauses) where TQuery : Query
        {
            List<TQuery> queries = new List<TQuery>();

            foreach (FindClause findClause in findClauses)
            {
                // Each clause's QueryValue is JSON for one query. The output keeps clause order,
                // and an empty clause list gives an empty array.
                queries.Add(JsonConvert.DeserializeObject<TQuery>(findClause.QueryValue));
            }

            return queries.ToArray();
        }

        protected T ParseEnumSafe<T>(string enumStringValue) where T : struct
        {
            T type = default(T);
            // Enum.TryParse leaves default(T) on unparseable or wrongly cased text, so callers get
            // the zero-valued member instead of an exception.
            Enum.TryParse(enumStringValue, out type);
            return type;
        }
    }
}
