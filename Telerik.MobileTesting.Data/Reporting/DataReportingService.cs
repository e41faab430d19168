namespace Telerik.MobileTesting.Data.Reporting
{
    /// <summary>
    /// The reporting channel of one provider, named after it.
    /// </summary>
    public class DataReportingService : IDataReportingService
    {
        private readonly string name;

        public DataReportingService(string name)
        {
            this.name = name;
        }

        public void ShutDown()
        {
        }
    }
}
