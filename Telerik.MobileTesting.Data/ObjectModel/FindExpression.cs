using System.Collections.Generic;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// The find clauses that locate an element, in order.
    /// </summary>
    public class FindExpression
    {
        public FindExpression()
        {
            this.FindClauses = new List<FindClause>();
        }

        public List<FindClause> FindClauses { get; private set; }
    }
}
