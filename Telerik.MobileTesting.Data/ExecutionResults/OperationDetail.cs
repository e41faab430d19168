/*
 * Carries the detail of one operation result in one of two shapes: an error with a name and a
 * message, or a typed value such as a reason.
 */
using Newtonsoft.Json;
using System;

namespace Telerik.MobileTesting.Data.ExecutionResults
{
    public class OperationDetail
    {
        public OperationDetail() { }

        [JsonProperty("type")]
        public String Type { get; set; }

        [JsonProperty("value")]
        public String Value { get; set; }

        [JsonProperty("message")]
        public String Message { get; set; }

        [JsonProperty("name")]
        public String Name { get; set; }

        public static OperationDetail CreateError(String errorName, String errorMessage)
        {
            return new OperationDetail { Name = errorName, Message = errorMessage };
        }

        public static OperationDetail CreateReasonResult(String value)
        {
            // Sets only Type, which is "REASON", and Value, leaving Name and Message null.
            return new OperationDetail { Type = "REASON", Value = value };
        }

        /// <summary>
        /// Tells the shapes apart by which fields are set, not by a flag. It is true only when Type
        /// and Value are null and both Name and Message are set, so CreateError(null, "x") gives an
        /// object for which IsError returns false.
        /// </summary>
        public Boolean IsError()
        {
            return this.Type == null && this.Value == null && (this.Name != null && this.Message != null);
        }

    }
}
