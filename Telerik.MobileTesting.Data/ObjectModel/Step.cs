using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

using Newtonsoft.Json;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// Represents a test step
    /// </summary>
    [DebuggerDisplay("{DisplayName} - {Description}")]
    public class Step : DataItem
    {
        /// <summary>
        /// Serialized under the given names, so renaming a field does not change the stored key,
        /// but changing a Name string breaks reading existing files.
        /// </summary>
        [DataMember(Name = "ActionDescriptors")]
        private readonly List<ActionDescriptor> actionDescriptors;
        [DataMember(Name = "ContinueOnFailure")]
        private bool continueOnFailure;
        [DataMember(Name = "Description")]
        private string description;
        [DataMember(Name = "DisplayName")]
        private string displayName;
        [DataMember(Name = "ElementId")]
        private Guid elementId;
        [DataMember(Name = "IsEnabled")]
        private bool isEnabled;
        [DataMember(Name = "Order")]
        private int order;
        [DataMember(Name = "Platform")]
        private StepPlatform platform;
        [DataMember(Name = "StepType")]
        private StepType stepType;

        /// <summary>
        /// Initializes a new instance of the <see cref="Step"/> class.
        /// </summary>
        public Step()
        {
            // Created here so the list is never null for a new step; AddAction and RemoveAction
            // rely on it.
            this.actionDescriptors = new List<ActionDescriptor>();
        }

        /// <summary>
        /// Gets the <see cref="ActionDescriptor"/> descriptors collection.
        /// </summary>
        public IEnumerable<ActionDescriptor> ActionDescriptors
        {
            get
            {
                return this.actionDescriptors;
            }
        }

        /// <summary>
        /// Gets or sets if the test should continue on failure.
        /// </summary>
        public bool ContinueOnFailure
        {
            get
            {
                return continueOnFailure;
            }
            set
            {
                continueOnFailure = value;
                OnPropertyChanged("ContinueOnFailure");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Step"/> description.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Step"/> display name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
                this.OnPropertyChanged("DisplayName");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Step"/> <see cref="Element"/> identifier.
        /// </summary>
        public Guid ElementId
        {
            get
            {
                return elementId;
            }
            set
            {
                this.elementId = value;
                this.OnPropertyChanged("ElementId");
            }
        }

        /// <summary>
        /// Gets or sets if the <see cref="Step"/> is enabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                isEnabled = value;
                this.OnPropertyChanged("IsEnabled");
            }
        }

        /// <summary>
        /// Position of the step within its test; nothing here keeps the values unique or
        /// contiguous.
        /// </summary>
        public int Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
                OnPropertyChanged("Order");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Step"/> <see cref="StepPlatform"/>.
        /// </summary>
        public StepPlatform Platform
        {
            get
            {
                return this.platform;
            }
            set
            {
                this.platform = value;
                this.OnPropertyChanged("Platform");
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Step"/> <see cref="StepType"/>.
        /// </summary>
        public StepType StepType
        {
            get
            {
                return this.stepType;
            }
            set
            {
                this.stepType = value;
                this.OnPropertyChanged("StepType");
            }
        }

        /// <summary>
        /// Converts JSON string to a <see cref="Step"/>.
        /// </summary>
        /// <param name="json">The json string</param>
        /// <returns>A <see cref="Step"/></returns>
        public static Step FromJson(string json)
        {
            return JsonConvert.DeserializeObject<Step>(json);
        }

        /// <summary>
        /// Converts a <see cref="Step"/> instance to JSON.
        /// </summary>
        /// <param name="step">The step to convert.</param>
        /// <returns>Step converted to JSON</returns>
        public static string ToJson(Step step)
        {
            return JsonConvert.SerializeObject(step);
        }

        /// <summary>
        /// Adds an action to the step.
        /// </summary>
        /// <param name="action">The <value>ActionDescriptor</value> descriptor instance.</param>
        public void AddAction(ActionDescriptor action)
        {
            this.actionDescriptors.Add(action);
        }

        /// <summary>
        /// Removes an action from the step.
        /// </summary>
        /// <param name="action">The <value>ActionDescriptor</value> descriptor instance.</param>
        public void RemoveAction(ActionDescriptor action)
        {
            this.actionDescriptors.Remove(action);
        }
    }
}
