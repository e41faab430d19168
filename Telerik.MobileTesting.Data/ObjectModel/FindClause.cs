namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// One query of a find expression; QueryValue holds the query as JSON.
    /// </summary>
    public class FindClause
    {
        public FindClause()
        {
        }

        public string QueryType { get; set; }

        public string QueryValue { get; set; }
    }
}
