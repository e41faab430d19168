/*
 * A Notification that also carries the option chosen in reply to it.
 */
namespace Telerik.MobileTesting.Data.Interactions
{
    public class Prompt : Notification
    {
        public Prompt()
            : base()
        {
        }

        public InteractionOptions Option { get; set; }
    }
}
