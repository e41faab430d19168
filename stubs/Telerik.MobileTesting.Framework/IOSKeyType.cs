// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    public enum IOSKeyType
    {
        Return,
        Delete,
        Shift
    }
}
