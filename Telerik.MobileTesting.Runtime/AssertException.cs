namespace Telerik.MobileTesting.Runtime
{
    using System;

    /// <summary>
    /// Thrown by <see cref="Assert"/>; the message names the expected and the actual value.
    /// </summary>
    public class AssertException : Exception
    {
        public AssertException(string message, string expected, string actual)
            : base(string.Format("{0} Expected: <{1}>. Actual: <{2}>.", message, expected, actual))
        {
        }
    }
}
