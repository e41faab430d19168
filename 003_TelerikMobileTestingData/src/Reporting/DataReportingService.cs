namespace Telerik.MobileTesting.Data.Reporting
{
    /// <summary>
    /// The reporting channel of one provider, named after it.
    /// </summary>
    public class DataReportingService : IDataReportingService
    {
        public DataReportingService(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        public void ShutDown()
        {
        }
    }
}
