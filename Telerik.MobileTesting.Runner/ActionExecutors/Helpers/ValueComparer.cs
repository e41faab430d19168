/*
 * Checks a string against an expected string under one of seven CompareTypes modes. A failed check
 * throws ArgumentException whose message names the value kind, the mode and both strings, and a
 * normal return means the check passed. The web verification handlers read a value from the page,
 * parse a compare type from the step and pass both here, so this exception is how a failed
 * verification surfaces.
 */
using System;
using System.Linq;
using Telerik.MobileTesting.Data.ActionDescriptors;

namespace Telerik.MobileTesting.Runner.ActionExecutors.Helpers
{
    class ValueComparer
    {
        /// <summary>
        /// The type argument only labels the failure message, for example "Attribute" or
        /// "TextContent", and plays no part in the comparison.
        /// </summary>
        internal static void Compare(string type, string value, string expectedValue, CompareTypes compare)
        {
            switch (compare)
            {
                case CompareTypes.Equal:
                    // Equal and NotEqual use string ==, which is ordinal and case-sensitive, so
                    // "OK" differs from "ok", and two nulls count as equal.
                    if (value != expectedValue)
                    {
                        throw new ArgumentException($"{type} value '{value}' is not equal to '{expectedValue}'! \n\t Match Type: '{compare}' \n\t Expected: '{expectedValue}' \n\t Actual: '{value}'");
                    }
                    break;
                case CompareTypes.NotEqual:
                    if (value == expectedValue)
                    {
                        throw new ArgumentException($"{type} value '{value}' is equal to '{expectedValue}'! \n\t Match Type: '{compare}' \n\t Expected: '{expectedValue}' \n\t Actual: '{value}'");
                    }
                    break;
                case CompareTypes.Contains:
                    // Contains, StartsWith and EndsWith are called on value, so a null value
                    // throws NullReferenceException here instead of the ArgumentException message.
                    if (!value.Contains(expectedValue))
                    {
                        throw new ArgumentException($"{type} value '{value}' does not contain '{expectedValue}'! \n\t Match Type: '{compare}' \n\t Expected: '{expectedValue}' \n\t Actual: '{value}'");
                    }
                    break;
                case CompareTypes.DoesNotContain:
                    if (value.Contains(expectedValue))
                    {
                        throw new ArgumentException($"{type} value '{value}' contains '{expectedValue}'! \n\t Match Type: '{compare}' \n\t Expected: '{expectedValue}' \n\t Actual: '{value}'");
                    }
                    break;
                case CompareTypes.StartsWith:
                    if (!value.StartsWith(expectedValue))
                    {
                        throw new ArgumentException($"{type} value '{value}' does not start with '{expectedValue}'! \n\t Match Type: '{compare}' \n\t Expected: '{expectedValue}' \n\t Actual: '{value}'");
                    }
                    break;
                case CompareTypes.EndsWith:
                    if (!value.EndsWith(expectedValue))
                    {
                        throw new ArgumentException($"{type} value '{value}' does not end with '{expectedValue}'! \n\t Match Type: '{compare}' \n\t Expected: '{expectedValue}' \n\t Actual: '{value}'");
                    }
                    break;
                case CompareTypes.Matches:
                    // IgnoreCase plus Multiline means ^ and $ match at each line break and case is
                    // ignored; IsMatch also accepts a match anywhere, so pattern "^ok$" passes for
                    // value "Line\nOK".
                    if (!System.Text.RegularExpressions.Regex.IsMatch(value, expectedValue, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline))
                    {
                        throw new ArgumentException($"{type} value '{value}' does not match RegEx: '{expectedValue}'! \n\t Match Type: '{compare}' \n\t RegEx: '{expectedValue}' \n\t Value: '{value}'");
                    }
                    break;
                // Any CompareTypes value not listed above returns without checking anything, so
                // the verification passes.
                default:
                    break;
            }
        }

        /// <summary>
        /// Labels the value "Property" in failure messages; VerifyValue and VerifyIsChecked use
        /// this overload.
        /// </summary>
        internal static void Compare(string value, string expectedValue, CompareTypes compare)
        {
            Compare("Property", value, expectedValue, compare);
        }
    }
}
