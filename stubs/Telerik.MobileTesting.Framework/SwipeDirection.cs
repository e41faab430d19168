// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    public enum SwipeDirection
    {
        Left,
        Right,
        Up,
        Down
    }
}
