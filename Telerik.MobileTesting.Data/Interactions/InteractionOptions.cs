/*
 * The three answers a user interaction can return: yes, no or cancel.
 */
namespace Telerik.MobileTesting.Data.Interactions
{
    public enum InteractionOptions
    {
        Yes,
        No,
        Cancel
    }
}
