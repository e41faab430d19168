namespace Telerik.MobileTesting.Data.Reporting
{
    /// <summary>
    /// A named reporting channel of a provider.
    /// </summary>
    public interface IDataReportingService
    {
        void ShutDown();
    }
}
