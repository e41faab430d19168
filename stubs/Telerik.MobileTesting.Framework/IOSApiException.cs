// Stand-in for the device API library (Telerik.MobileTesting.Framework); not the real one.
using System;

namespace Telerik.MobileTesting.Framework
{
    public class IOSApiException : Exception
    {
        public IOSApiException(string message)
            : base(message)
        {
        }
    }
}
