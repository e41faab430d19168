/*
 * A test's data model is built either fully in memory or lazily from a JSON token. The lazy
 * constructor reads the scalar properties from the token at once. Elements and Steps are filled
 * from the token on their first access, and each has its own loaded flag so that the read happens
 * at most once. The path-and-name constructor marks both collections as loaded, and the
 * parameterless one leaves them empty with lazy loading off.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;

using Newtonsoft.Json.Linq;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    [DebuggerDisplay("Name: {Name}; Type: {TestType}; Path: {Path}")]
    public class Test : StorageItem
    {
        [DataMember(Name = "Elements")]
        private readonly ElementList elements;
        /// <summary>
        /// True only for instances built by the lazy constructor; the collection getters and
        /// EnsureStepsAreLoaded check it before touching the token.
        /// </summary>
        private readonly bool isLazyLoad;

        /// <summary>
        /// Assigned only by the lazy constructor, so every read of it goes through a path where
        /// isLazyLoad is true.
        /// </summary>
        private readonly JToken lazyLoadContent;

        [DataMember(Name = "Steps")]
        private readonly List<Step> steps;
        private bool areElementsLoaded;
        private bool areStepsLoaded;

        [DataMember(Name = "MappedTo")]
        private string mappedTo;

        public Test()
            : base()
        {
            steps = new List<Step>();
            elements = new ElementList();
        }

        public Test(string path, string name, TestType type)
            : this()
        {
            TestType = type;
            Name = name;
            Path = path;

            areElementsLoaded = true;
            areStepsLoaded = true;
        }

        public Test(string path, JToken lazyLoadContent)
            : this()
        {
            isLazyLoad = true;
            this.lazyLoadContent = lazyLoadContent;
            Path = path;
            // Path comes from the argument, not the token; the scalar properties are read now,
            // while Elements and Steps wait for first access.
            Id = LazyPropertyRead<Guid>("Id");
            Name = LazyPropertyRead<string>("Name");
            TestType = LazyPropertyRead<TestType>("TestType");
            AppIdentifier = LazyPropertyRead<string>("AppIdentifier");
            ReuseApp = LazyPropertyRead<bool>("ReuseApp");
            MappedTo = LazyPropertyRead<string>("MappedTo");
        }

        [DataMember]
        public string AppIdentifier { get; set; }

        public CodeItem CodeBehind { get; set; }

        public IList<Element> Elements
        {
            get
            {
                if (isLazyLoad && !areElementsLoaded)
                {
                    // The flag is raised before the read, so a later access never reads again,
                    // even if this read throws.
                    areElementsLoaded = true;
                    // A missing "Elements" key yields null, which becomes an empty sequence, so
                    // the list stays empty instead of AddRange receiving null.
                    elements.AddRange(LazyPropertyRead<IEnumerable<Element>>("Elements") ?? Enumerable.Empty<Element>());
                }

                return elements;
            }
        }

        public bool HasCodeBehind
        {
            get { return CodeBehind != null; }
        }

        public string MappedTo
        {
            get
            {
                return this.mappedTo;
            }
            set
            {
                // Unlike the other setters in these files, assigning the current value again
                // raises no change notification.
                if (this.mappedTo != value)
                {
                    this.mappedTo = value;
                    OnPropertyChanged("MappedTo");
                }
            }
        }

        [DataMember]
        public bool ReuseApp { get; set; }

        public List<Step> Steps
        {
            get
            {
                if (isLazyLoad && !areStepsLoaded)
                {
                    areStepsLoaded = true;
                    steps.AddRange(LazyPropertyRead<IEnumerable<Step>>("Steps") ?? Enumerable.Empty<Step>());
                }

                return this.steps;
            }
        }

        [DataMember]
        public TestType TestType { get; private set; }

        public override StorageItemType Type
        {
            get
            {
                return StorageItemType.Test;
            }
        }

        /// <summary>
        /// Performs the same load as the Steps getter without returning the list; both share
        /// areStepsLoaded, so whichever runs first does the only read.
        /// </summary>
        internal void EnsureStepsAreLoaded()
        {
            if (!areStepsLoaded && isLazyLoad)
            {
                areStepsLoaded = true;
                steps.AddRange(LazyPropertyRead<IEnumerable<Step>>("Steps") ?? Enumerable.Empty<Step>());
            }
        }

        /// <summary>
        /// Returns the default of T when the key is absent, so a missing Id yields an empty Guid
        /// and missing Steps yield null, which the collection getters read as empty.
        /// </summary>
        private T LazyPropertyRead<T>(string propertyName)
        {
            // Matches by each child token's Path before indexing, so an absent key never reaches
            // the indexer and ToObject.
            if (lazyLoadContent.Any(e => e.Path == propertyName))
            {
                return lazyLoadContent[propertyName].ToObject<T>();
            }
            else
            {
                return default(T);
            }
        }
    }
}
