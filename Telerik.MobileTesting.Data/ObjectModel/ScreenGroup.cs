/*
 * Gathers the elements of one screen. When a group is built from an element, it sets
 * IsElementGroup and stands for that element's children. The screen id and name are copied once,
 * at construction. MergeElement ignores an element that is already present, and since neither
 * Element nor DataItem overrides Equals, this is a check by reference. UnMergeElement removes one
 * occurrence and does nothing if the element is absent.
 */
using System;
using System.Collections.Generic;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// The elements of one screen of a test, or, as an element group, the children of an element
    /// of that screen.
    /// </summary>
    public class ScreenGroup
    {
        private readonly List<Element> elements;

        public ScreenGroup(Test test, Guid screenId, string screenName)
        {
            this.elements = new List<Element>();
            this.ScreenId = screenId;
            this.ScreenName = screenName;
        }

        public ScreenGroup(Test test, Element element)
            : this(test, element.ScreenId, element.ScreenName)
        {
            // Only the element's screen id and name are taken; the element itself is not added to
            // Elements.
            this.IsElementGroup = true;
        }

        public IEnumerable<Element> Elements
        {
            get
            {
                return this.elements;
            }
        }

        public bool IsElementGroup { get; private set; }

        public Guid ScreenId { get; private set; }

        public string ScreenName { get; private set; }

        public void MergeElement(Element element)
        {
            if (!this.elements.Contains(element))
            {
                this.elements.Add(element);
            }
        }

        public void UnMergeElement(Element element)
        {
            this.elements.Remove(element);
        }
    }
}
