using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// A recorded UI element of a screen: how to find it, and the child elements inside it.
    /// Parent is not written; it is set again on the children when an element is read.
    /// </summary>
    [DataContract]
    public class Element : DataItem
    {
        public Element()
        {
            this.Children = new List<Element>();
            this.FindExpression = new FindExpression();
        }

        [DataMember]
        public IEnumerable<Element> Children { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public FindExpression FindExpression { get; set; }

        public bool HasChildren
        {
            get
            {
                return this.Children != null && this.Children.Any();
            }
        }

        [DataMember]
        public bool IsIndependent { get; set; }

        public Element Parent { get; set; }

        [DataMember]
        public StepPlatform Platform { get; set; }

        [DataMember]
        public Guid ScreenId { get; set; }

        [DataMember]
        public string ScreenName { get; set; }

        [DataMember]
        public string Type { get; set; }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (this.Children == null)
            {
                return;
            }

            foreach (var child in this.Children)
            {
                child.Parent = this;
            }
        }
    }
}
