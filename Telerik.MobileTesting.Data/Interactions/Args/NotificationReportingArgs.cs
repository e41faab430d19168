/*
 * Wraps a Notification for notification-request handlers; Message reads the wrapped notification's
 * text each time it is requested.
 */
namespace Telerik.MobileTesting.Data.Interactions.Args
{
    public class NotificationReportingArgs : BaseEventArgs
    {
        private readonly Notification notification;

        public NotificationReportingArgs(Notification notification)
        {
            this.notification = notification;
        }

        public override string Message
        {
            get { return this.notification.Message; }
        }
    }
}
