using System;
using System.Collections.Generic;
using Telerik.MobileTesting.Data.ObjectModel;

namespace Telerik.MobileTesting.Runner.ActionExecutors
{
    /// <summary>
    /// A test's elements, children included, by id.
    /// </summary>
    internal class ElementIndex
    {
        public ElementIndex()
        {
            this.ById = new Dictionary<Guid, Element>();
        }

        public Dictionary<Guid, Element> ById { get; private set; }
    }
}
