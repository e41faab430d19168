/*
 * A plain message holder for user interactions and the base of Error and Prompt.
 */
namespace Telerik.MobileTesting.Data.Interactions
{
    public class Notification
    {
        public Notification()
        {
        }

        public string Message { get; set; }
    }
}
