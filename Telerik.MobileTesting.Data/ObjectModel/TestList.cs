/*
 * A named test list keeps its type, a settings object and the test entries, all serialized under
 * their data-member names. The parameterless constructor only creates empty settings and an empty
 * entry list. The named constructor also sets path, name and type and gives the settings a fresh
 * Id.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    [DebuggerDisplay("Name: {Name}; Type: {ListType}")]
    public class TestList : StorageItem
    {
        [DataMember(Name = "Settings")]
        private readonly TestListSettings settings;
        [DataMember(Name = "TestEntries")]
        private readonly List<TestEntry> testEntries;
        [DataMember(Name = "Type")]
        private TestListType listType;

        public TestList()
            : base()
        {
            settings = new TestListSettings();
            testEntries = new List<TestEntry>();
        }

        public TestList(string name, string path, TestListType listType)
            : this()
        {
            Path = path;
            Name = name;
            ListType = listType;
            // Only this constructor assigns a new settings Id.
            settings.Id = System.Guid.NewGuid();
        }

        public TestListType ListType
        {
            get
            {
                return this.listType;
            }
            set
            {
                this.listType = value;
                OnPropertyChanged("ListType");
            }
        }

        public TestListSettings Settings
        {
            get
            {
                return this.settings;
            }
        }

        /// <summary>
        /// Returns the live list, so callers add, remove and reorder entries directly, with no
        /// change notification.
        /// </summary>
        public List<TestEntry> TestEntries
        {
            get
            {
                return this.testEntries;
            }
        }

        public override StorageItemType Type
        {
            get
            {
                return StorageItemType.TestList;
            }
        }
    }
}
