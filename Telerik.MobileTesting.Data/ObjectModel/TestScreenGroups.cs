using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// Represents a collection of <see cref="ScreenGroup"/>s which share the same id. Manages the groups synchronization.
    /// </summary>
    /// <remarks>
    /// One <see cref="ScreenGroup"/> represents the elements in a test step, the other - the children of an element in the step.
    /// Used in cases when multiple elements share the same id, but not all of them have children.
    /// </remarks>
    [System.Diagnostics.DebuggerDisplay("{Test.Name}")]
    public class TestScreenGroups : DataItem
    {
        /// <summary>
        /// GroupAdded fires only for screen groups; child groups are added silently.
        /// </summary>
        public event Action<ScreenGroup> GroupAdded;
        public event Action<ScreenGroup> GroupRemoved;

        private readonly List<ScreenGroup> mergeGroups;
        private readonly Test test;

        /// <summary>
        /// Instantiates a new instance of the class.
        /// </summary>
        /// <param name="test">The <see cref="Test"/> instance, which contains the elements.</param>
        public TestScreenGroups(Test test)
        {
            // Shares the test's identifier, so groups for a test can be found by test id.
            this.Id = test.Id;
            this.test = test;
            mergeGroups = new List<ScreenGroup>();
            // Groups are built once here; later changes are tracked only after
            // HookElementsListener is called.
            MergeElements(test.Elements);
        }

        /// <summary>
        /// Gets the <see cref="ScreenGroup"/>s collection.
        /// </summary>
        public List<ScreenGroup> MergeGroups
        {
            get
            {
                return this.mergeGroups;
            }
        }

        /// <summary>
        /// Gets the <see cref="Test"/> which contains the elements.
        /// </summary>
        public Test Test
        {
            get
            {
                return this.test;
            }
        }

        /// <summary>
        /// The cast gives null if Elements does not raise collection change notifications, and this
        /// line then throws.
        /// </summary>
        public void HookElementsListener()
        {
            (this.test.Elements as INotifyCollectionChanged).CollectionChanged += ElementsCollectionChanged;
        }

        public void UnHookElementsListener()
        {
            (this.test.Elements as INotifyCollectionChanged).CollectionChanged -= ElementsCollectionChanged;
        }

        /// <summary>Invokes the <see cref="GroupAdded"/> event.</summary>
        /// <param name="group">The added <see cref="ScreenGroup"/> instance.</param>
        protected virtual void OnGroupAdded(ScreenGroup group)
        {
            if (this.GroupAdded != null)
            {
                this.GroupAdded(group);
            }
        }

        /// <summary>Invokes the <see cref="GroupRemoved"/> event.</summary>
        /// <param name="group">The removed <see cref="ScreenGroup"/> instance.</param>
        protected virtual void OnGroupRemoved(ScreenGroup group)
        {
            if (this.GroupRemoved != null)
            {
                this.GroupRemoved(group);
            }
        }

        /// <summary>
        /// Synchronizes the <see cref="ScreenGroup"/>s if elements are added or removed from the collection.
        /// </summary>
        private void ElementsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled; Replace, Move and Reset leave the groups as they
            // were.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                this.MergeElements(e.NewItems.OfType<Element>());
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                this.UnMergeElements(e.OldItems.OfType<Element>());
            }
        }

        /// <summary>
        /// Gives new name to a screen.
        /// </summary>
        /// <param name="currentName">The current screen name.</param>
        /// <returns>a new screen name.</returns>
        private string FindGroupName(string currentName)
        {
            // Every empty or null name becomes the same fixed name, then is made free like any other.
            if (string.IsNullOrEmpty(currentName))
            {
                currentName = "MyScreen";
            }

            int number = 0;
            // Adds and then raises a number suffix until the name is free: "Login" becomes
            // "Login1", then "Login2". Only the suffix is replaced, so digits already in the name
            // stay.
            while (this.MergeGroups.Any(g => g.ScreenName == currentName))
            {
                if (number != 0)
                {
                    currentName = currentName.Substring(0, currentName.Length - number.ToString().Length) + (number + 1);
                }
                else
                {
                    currentName += "1";
                }

                number++;
            }

            return currentName;
        }

        private void MergeElement(Element element)
        {
            // Looks up the screen group for the element's screen, not its child group.
            ScreenGroup elementGroup = this.mergeGroups.FirstOrDefault(g => !g.IsElementGroup && g.ScreenId == element.ScreenId);

            if (elementGroup == null)
            {
                string screenName = this.FindGroupName(element.ScreenName);
                // A renamed element changes the saved data, so the test is marked dirty.
                if (screenName != element.ScreenName)
                {
                    element.ScreenName = screenName;
                    this.test.IsDirty = true;
                }

                elementGroup = new ScreenGroup(this.test, element.ScreenId, screenName);
                this.MergeGroups.Add(elementGroup);

                this.OnGroupAdded(elementGroup);
            }
            else
            {
                // Elements that share a screen take that screen's current name.
                element.ScreenName = elementGroup.ScreenName;
            }

            elementGroup.MergeElement(element);
        }

        /// <summary>
        /// Merge the <see cref="ScreenGroup"/> instances.
        /// </summary>
        /// <param name="elements">The <see cref="Element"/>s to merge.</param>
        private void MergeElements(IEnumerable<Element> elements)
        {
            foreach (var element in elements)
            {
                // Children go to a separate element group keyed by the same ScreenId, before the
                // element is merged into its screen group.
                if (element.HasChildren)
                {
                    ScreenGroup childGroup = this.MergeGroups.FirstOrDefault(mg => mg.IsElementGroup && mg.ScreenId == element.ScreenId);

                    if (childGroup == null)
                    {
                        childGroup = new ScreenGroup(this.test, element);
                        this.MergeGroups.Add(childGroup);
                    }

                    foreach (var child in element.Children)
                    {
                        childGroup.MergeElement(child);
                    }
                }

                this.MergeElement(element);
            }
        }

        /// <summary>
        /// Removes the element from the groups to which it belongs.
        /// </summary>
        /// <param name="element">The <see cref="Element"/> to remove.</param>
        private void UnMergeElement(Element element)
        {
            ScreenGroup elementGroup = this.mergeGroups.FirstOrDefault(g => g.ScreenId == element.ScreenId && !g.IsElementGroup);
            ScreenGroup childGroup = this.mergeGroups.FirstOrDefault(g => g.ScreenId == element.ScreenId && g.IsElementGroup);

            if (elementGroup != null)
            {
                elementGroup.UnMergeElement(element);
            }

            if (childGroup != null)
            {
                childGroup.UnMergeElement(element);
            }

            // A group that is left empty is removed. Removing a screen group raises GroupRemoved,
            // and so does removing a child group, although adding one raised no GroupAdded.
            if (elementGroup?.Elements.Count() == 0)
            {
                this.MergeGroups.Remove(elementGroup);
                this.OnGroupRemoved(elementGroup);
            }

            if (childGroup?.Elements.Count() == 0)
            {
                this.MergeGroups.Remove(childGroup);
                this.OnGroupRemoved(childGroup);
            }
        }

        private void UnMergeElements(IEnumerable<Element> elements)
        {
            foreach (var element in elements)
            {
                // Children are taken out first so that UnMergeElement can then find the child
                // group empty and remove it.
                if (element.HasChildren)
                {
                    ScreenGroup childGroup = this.MergeGroups.FirstOrDefault(mg => mg.IsElementGroup && mg.ScreenId == element.ScreenId);

                    if (childGroup != null)
                    {
                        foreach (var child in element.Children)
                        {
                           childGroup.UnMergeElement(child);
                        }
                    }
                }

                this.UnMergeElement(element);
            }
        }
    }
}
