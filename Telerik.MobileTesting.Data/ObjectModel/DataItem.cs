using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// Base of every stored object: an identifier and change notification. Only members marked
    /// with DataMember are written.
    /// </summary>
    [DataContract]
    public class DataItem : INotifyPropertyChanged
    {
        [DataMember(Name = "Id")]
        private Guid id;

        public DataItem()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Guid Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
                this.OnPropertyChanged("Id");
            }
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
