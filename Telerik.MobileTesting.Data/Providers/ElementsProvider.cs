using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Data.Reporting;

namespace Telerik.MobileTesting.Data.Providers
{
    #region Elements provider
    /// <summary>
    /// Represents a provider for merged screen elements.
    /// </summary>
    internal class ElementsProvider
    {
        #region Fields
        private readonly List<TestScreenGroups> mergedGroups;
        #endregion Fields

        #region Events
        /// <summary>
        /// Event raised when new elements group for given test is added to the merged groups.
        /// </summary>
        public event Action<TestScreenGroups> ElementsGroupAdded;

        /// <summary>
        /// Event raised when the merged elements group with given test is removed from the merged groups.
        /// </summary>
        public event Action<TestScreenGroups> ElementsGroupRemoved;
        #endregion Events

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ElementsProvider" /> class.
        /// </summary>
        public ElementsProvider()
        {
            this.mergedGroups = new List<TestScreenGroups>();
            // Uses the runtime type name, so a derived provider reports under its own name.
            this.ReportingService = new DataReportingService(GetType().FullName);
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Gets all the merged group for elements.
        /// </summary>
        public IEnumerable<TestScreenGroups> MergedGroups
        {
            get
            {
                // Returns the underlying list itself, so callers see later additions and removals.
                return this.mergedGroups;
            }
        }

        /// <summary>
        /// Gets a service that is used for providing statistical data.
        /// </summary>
        public IDataReportingService ReportingService { get; private set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Asynchronously fills merged elements based on provided list of tests.
        /// </summary>
        /// <param name="tests">Tests based on which the merged elements will be filled.</param>
        /// <returns>Boolean value indicating if there were new elements added.</returns>
        public async Task<bool> MergeElementsAsync(IEnumerable<Test> tests)
        {
            bool added = false;
            foreach (var test in tests)
            {
                // Skips tests that already have a group. The awaits below run one test at a time,
                // so a test listed twice in the input gets only one group.
                if (this.mergedGroups.Exists(g => g.Test == test))
                {
                    continue;
                }

                // Each merge is awaited before the next check, so the existence check always sees
                // groups added earlier in this loop.
                if (await MergeElementsAsync(test))
                {
                    // True if at least one group was added; an empty list, or one where every test
                    // already has a group, returns false.
                    added = true;
                }
            }

            return added;
        }

        /// <summary>
        /// Asynchronously fills merged elements based on provided test state.
        /// </summary>
        /// <param name="test">The <see cref="Test"/> used for filling the merged elements.</param>
        /// <returns>Boolean value indicating if there were new elements added.</returns>
        public async Task<bool> MergeElementsAsync(Test test)
        {
            return await Task.Run(() =>
            {
                TestScreenGroups group;
                lock (this.mergedGroups)
                {
                    // A test that already has a group gets no second one.
                    if (this.mergedGroups.Exists(g => g.Test == test))
                    {
                        return false;
                    }

                    group = new TestScreenGroups(test);
                    group.HookElementsListener();
                    this.mergedGroups.Add(group);
                }

                // Runs inside Task.Run, so ElementsGroupAdded handlers are invoked on a
                // thread-pool thread, not the caller's thread.
                this.OnElementsGroupAdded(group);
                // Always true once a group has been created.
                return true;
            });
        }

        /// <summary>
        /// Asynchronously removes merged elements from provided test state.
        /// </summary>
        /// <param name="test">The <see cref="Test"/> used for removing elements from the merged elements.</param>
        /// <returns>Boolean value indicating if the removal completed.</returns>
        public async Task<bool> RemoveElementsAsync(Test test)
        {
            return await Task.Run(() =>
            {
                TestScreenGroups group;
                lock (this.mergedGroups)
                {
                    group = this.mergedGroups.FirstOrDefault(g => g.Test == test);
                    if (group == null)
                    {
                        // A test with no group counts as a completed removal, so this method never
                        // returns false.
                        return true;
                    }

                    // The group's listener is released before the group leaves the collection and
                    // before subscribers are told.
                    group.UnHookElementsListener();
                    this.mergedGroups.Remove(group);
                }

                // Like the add case, ElementsGroupRemoved handlers run on a thread-pool thread.
                this.OnElementsGroupRemoved(group);
                return true;
            });
        }
        #endregion Methods

        #region Event methods
        /// <summary>
        /// Raises the <see cref="ElementsGroupAdded"/> event.
        /// </summary>
        protected virtual void OnElementsGroupAdded(TestScreenGroups group)
        {
            // No subscribers means nothing is raised.
            if (this.ElementsGroupAdded != null)
            {
                this.ElementsGroupAdded(group);
            }
        }

        /// <summary>
        /// Raises the <see cref="ElementsGroupRemoved"/> event.
        /// </summary>
        protected virtual void OnElementsGroupRemoved(TestScreenGroups group)
        {
            if (this.ElementsGroupRemoved != null)
            {
                this.ElementsGroupRemoved(group);
            }
        }
        #endregion Event methods
    }
    #endregion Elements provider
}
