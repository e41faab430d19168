/*
 * Static checks that throw AssertException when a condition fails. The exception carries a
 * message, an expected text and an actual text. Each one-argument overload passes its own method
 * name as the default message to the overload that takes a message.
 */
namespace Telerik.MobileTesting.Runtime
{
    public static class Assert
    {
        public static void AreEqual<T>(T expected, T actual)
        {
            Assert.AreEqual<T>(expected, actual, "Assert.AreEqual");
        }

        public static void AreEqual<T>(T expected, T actual, string message)
        {
            // object.Equals treats two nulls as equal, treats a single null as unequal, and
            // otherwise calls the expected value's Equals, so any override of Equals decides the
            // result.
            if (!object.Equals(expected, actual))
                throw new AssertException(message, Format(expected), Format(actual));
        }

        public static void AreNotEqual<T>(T expected, T actual)
        {
            Assert.AreNotEqual<T>(expected, actual, "Assert.AreNotEqual");
        }

        public static void AreNotEqual<T>(T expected, T actual, string message)
        {
            // The "!= " prefix marks the expected text as the value that must not match, so
            // AreNotEqual(3, 3) reports "!= 3" against "3".
            if (object.Equals(expected, actual))
                throw new AssertException(message, "!= " + Format(expected), Format(actual));
        }

        public static void AreSame(object expected, object actual)
        {
            Assert.AreSame(expected, actual, "Assert.AreSame");
        }

        public static void AreSame(object expected, object actual, string message)
        {
            // This compares identity, not Equals. Value-type arguments are boxed into separate
            // objects, so they never compare as the same.
            if (!object.ReferenceEquals(expected, actual))
                throw new AssertException(message, Format(expected), Format(actual));
        }

        public static void IsFalse(bool condition)
        {
            Assert.IsFalse(condition, "Assert.IsFalse");
        }

        public static void IsFalse(bool condition, string message)
        {
            if (condition)
                throw new AssertException(message, false.ToString(), condition.ToString());
        }

        public static void IsNotNull(object value)
        {
            Assert.IsNotNull(value, "Assert.IsNotNull");
        }

        public static void IsNotNull(object value, string message)
        {
            if (value == null)
                throw new AssertException(message, "Not Null", "Null");
        }

        public static void IsNull(object value)
        {
            Assert.IsNull(value, "Assert.IsNull");
        }

        public static void IsNull(object value, string message)
        {
            if (value != null)
                throw new AssertException(message, "Null", "Not Null");
        }

        public static void IsTrue(bool condition)
        {
            Assert.IsTrue(condition, "Assert.IsTrue");
        }

        public static void IsTrue(bool condition, string message)
        {
            if (!condition)
                throw new AssertException(message, true.ToString(), condition.ToString());
        }

        /// <summary>
        /// Turns null into the text "Null", matching the wording that IsNull and IsNotNull report.
        /// </summary>
        private static string Format(object value)
        {
            return value == null ? "Null" : value.ToString();
        }
    }
}
