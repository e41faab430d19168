// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
using System;

namespace Telerik.MobileTesting.Framework
{
    public class AndroidApiException : Exception
    {
        public AndroidApiException(string message)
            : base(message)
        {
        }
    }
}
