using System.Runtime.Serialization;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// An item kept on disk: a folder, test, test list or code file. Path is where it lives and is
    /// not written into the item itself.
    /// </summary>
    [DataContract]
    public abstract class StorageItem : DataItem
    {
        [DataMember(Name = "Name")]
        private string name;

        protected StorageItem()
        {
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
                this.OnPropertyChanged("Name");
            }
        }

        public string Path { get; set; }

        public StorageItem Parent { get; internal set; }

        public abstract StorageItemType Type { get; }

        internal bool IsDirty { get; set; }
    }
}
