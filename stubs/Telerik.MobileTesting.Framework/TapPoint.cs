// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
namespace Telerik.MobileTesting.Framework
{
    public class TapPoint
    {
        public TapPoint(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }

        public int X { get; private set; }

        public int Y { get; private set; }
    }
}
