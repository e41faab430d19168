/*
 * Holds one action name and a map of string parameters, serialized under the names Action and
 * Parameters. Setting Action raises a change notification, but writing a parameter through the
 * indexer does not. The indexer adds a new key or overwrites an existing one. Reading a key that
 * is absent gives null rather than throwing, so callers can test for null instead of checking Keys
 * first.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// One recorded action of a step: its name and its parameters by key. A missing key reads as
    /// null.
    /// </summary>
    [DataContract]
    public class ActionDescriptor : DataItem
    {
        [DataMember(Name = "Action")]
        private string action;
        [DataMember(Name = "Parameters")]
        private Dictionary<string, string> parameters;

        public ActionDescriptor()
        {
            this.parameters = new Dictionary<string, string>();
        }

        public string Action
        {
            get
            {
                return this.action;
            }
            set
            {
                this.action = value;
                this.OnPropertyChanged("Action");
            }
        }

        public IEnumerable<string> Keys
        {
            get
            {
                return this.parameters.Keys;
            }
        }

        public string this[string key]
        {
            get
            {
                string value;
                return this.parameters.TryGetValue(key, out value) ? value : null;
            }
            set
            {
                this.parameters[key] = value;
            }
        }
    }
}
