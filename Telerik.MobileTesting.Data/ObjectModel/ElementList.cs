using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// The elements of a test; changes are announced so that the merged screen groups follow them.
    /// </summary>
    public class ElementList : ObservableCollection<Element>
    {
        public ElementList()
        {
        }

        public void AddRange(IEnumerable<Element> elements)
        {
            foreach (var element in elements)
            {
                this.Add(element);
            }
        }

        /// <summary>
        /// The first element of the screen with that display name, or null.
        /// </summary>
        public Element FindElement(string name, string screen)
        {
            return this.FindElements(name, screen).FirstOrDefault();
        }

        /// <summary>
        /// The first child of the parent with that display name, or null.
        /// </summary>
        public Element FindElement(Element parent, string name)
        {
            return parent.Children.FirstOrDefault(e => e.DisplayName == name);
        }

        public IEnumerable<Element> FindElements(string name, string screen)
        {
            return this.Where(e => e.DisplayName == name && e.ScreenName == screen).ToList();
        }
    }
}
