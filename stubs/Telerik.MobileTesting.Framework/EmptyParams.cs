// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    /// <summary>
    /// The answer of a command that returns nothing.
    /// </summary>
    public class EmptyParams
    {
    }
}
