/*
 * Holds per-list settings: an app identifier and a recycle flag. Both are serialized fields whose
 * setters raise a property-changed notification on every assignment, including one that repeats
 * the current value.
 */
using System.Runtime.Serialization;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    public class TestListSettings : DataItem
    {
        [DataMember(Name = "AppIdentifier")]
        private string appIdentifier;
        [DataMember(Name = "RecycleApp")]
        private bool recycleApp;

        public TestListSettings()
            : base()
        {

        }

        public string AppIdentifier
        {
            get
            {
                return this.appIdentifier;
            }
            set
            {
                this.appIdentifier = value;
                OnPropertyChanged("AppIdentifier");
            }
        }

        public bool RecycleApp
        {
            get
            {
                return this.recycleApp;
            }
            set
            {
                this.recycleApp = value;
                OnPropertyChanged("RecycleApp");
            }
        }
    }
}
