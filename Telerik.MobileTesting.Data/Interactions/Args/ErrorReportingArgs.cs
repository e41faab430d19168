/*
 * Wraps an Error so that error-request handlers can read its message through the shared
 * event-argument contract.
 */
namespace Telerik.MobileTesting.Data.Interactions.Args
{
    public class ErrorReportingArgs : BaseEventArgs
    {
        private readonly Error error;

        public ErrorReportingArgs(Error error)
        {
            this.error = error;
        }

        public override string Message
        {
            get { return this.error.Message; }
        }
    }
}
