using System;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// One entry of a test list; it points to a test by TestId and keeps TestName alongside it.
    /// </summary>
    public class TestEntry : DataItem
    {
        [DataMember(Name = "Order")]
        private int order;
        /// <summary>
        /// Refers to the test by identifier; nothing here checks that the test still exists.
        /// </summary>
        [DataMember(Name = "TestId")]
        private Guid testId;
        [DataMember(Name = "TestName")]
        private string testName;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestEntry" /> class.
        /// </summary>
        public TestEntry()
            : base()
        {

        }

        /// <summary>
        /// Gets or sets the position of the test in the <see cref="TestList"/>.
        /// </summary>
        public int Order
        {
            get
            {
                return this.order;
            }
            set
            {
                this.order = value;
                this.OnPropertyChanged("Order");
            }
        }

        /// <summary>
        /// Gets or sets the test identifier.
        /// </summary>
        public Guid TestId
        {
            get
            {
                return this.testId;
            }
            set
            {
                this.testId = value;
                OnPropertyChanged("TestId");
            }
        }

        /// <summary>
        /// Gets or sets the name of the test.
        /// </summary>
        /// <value>The name of the test.</value>
        public string TestName
        {
            get
            {
                return this.testName;
            }
            set
            {
                this.testName = value;
                OnPropertyChanged("TestName");
            }
        }

        /// <summary>
        /// Converts JSON string to a <see cref="TestEntry"/>.
        /// </summary>
        /// <param name="json">The json string</param>
        /// <returns>A <see cref="TestEntry" /></returns>
        public static TestEntry FromJson(string json)
        {
            return JsonConvert.DeserializeObject<TestEntry>(json);
        }

        /// <summary>
        /// Converts a <see cref="TestEntry"/> instance to JSON.
        /// </summary>
        /// <param name="testEntry">The test entry to convert.</param>
        /// <returns>Test entry converted to JSON</returns>
        public static string ToJson(TestEntry testEntry)
        {
            return JsonConvert.SerializeObject(testEntry);
        }
    }
}
