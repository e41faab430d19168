/*
 * A Notification subtype, so that errors go through their own event.
 */
namespace Telerik.MobileTesting.Data.Interactions
{
    public class Error : Notification
    {
        public Error()
        {
        }
    }
}
