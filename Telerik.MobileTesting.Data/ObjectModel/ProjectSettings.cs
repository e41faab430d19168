/*
 * Settings stored as JSON. CodeLanguage is written by name, such as "CSharp", instead of as a
 * number. A new instance starts with BinFolder "bin", an empty reference list and the language
 * None.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Telerik.MobileTesting.Data.ObjectModel
{
    /// <summary>
    /// The settings kept in the project's Settings.mt.
    /// </summary>
    public class ProjectSettings
    {
        public ProjectSettings()
        {
            this.BinFolder = "bin";
            this.References = new List<string>();
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public ProjectCodeLanguage CodeLanguage { get; set; }

        public string BinFolder { get; set; }

        public List<string> References { get; set; }
    }
}
