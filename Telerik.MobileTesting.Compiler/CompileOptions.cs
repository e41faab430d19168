/*
 * Holds settings for one compilation: a compiler kind fixed at construction, output and project
 * paths, and three lists of references, source file paths and in-memory source text, which the Add
 * methods append to and the properties expose for reading.
 */
using System.Collections.Generic;

namespace Telerik.MobileTesting.Compiler
{
    public class CompileOptions
    {
        private readonly CompilerType compilerType;
        private readonly List<string> references;
        private readonly List<string> sourceFiles;
        private readonly List<string> sources;

        /// <summary>
        /// All three lists start empty, so the enumerable properties are never null.
        /// </summary>
        public CompileOptions(CompilerType type)
        {
            references = new List<string>();
            sourceFiles = new List<string>();
            sources = new List<string>();
            compilerType = type;
        }

        public CompilerType CompilerType
        {
            get { return compilerType; }
        }

        public string OutputPath { get; set; }

        public string ProjectPath { get; set; }
        public IEnumerable<string> References
        {
            get { return references; }
        }
        public IEnumerable<string> SourceFiles
        {
            get { return sourceFiles; }
        }

        public IEnumerable<string> Sources
        {
            get { return sources; }
        }

        /// <summary>
        /// Appends in the given order and keeps duplicates; a null array makes AddRange throw,
        /// while no arguments adds nothing.
        /// </summary>
        public void AddReferences(params string[] references)
        {
            this.references.AddRange(references);
        }

        public void AddSourceFiles(params string[] sourceFiles)
        {
            this.sourceFiles.AddRange(sourceFiles);
        }

        /// <summary>
        /// Fills Sources, the in-memory code, not SourceFiles.
        /// </summary>
        public void AddSources(params string[] sources)
        {
            this.sources.AddRange(sources);
        }
    }
}
