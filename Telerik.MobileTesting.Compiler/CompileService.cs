/*
 * Builds an assembly from C# or VB sources through CodeDom, skipping the build when the output is
 * newer than all source files. Compile clears the shared error list, checks timestamps with
 * NeedToCompile, resolves references with ResolveProjectReferences, writes in-memory sources to
 * temp files and passes the existing files to the provider. Compiler messages land in the error
 * list that CompileErrors exposes until the next Compile call, so callers read it after each
 * compile. CleanUp removes the produced file.
 */
namespace Telerik.MobileTesting.Compiler
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.IO;
    using global::Microsoft.CSharp;
    using global::Microsoft.VisualBasic;
    using System.Linq;
    using Telerik.MobileTesting.Compiler.Native;

    public class CompileService
    {
        private const string CompilerVersion = "CompilerVersion";
        private const string Version = "v4.0";
        private static CompileService instance;

        /// <summary>
        /// Filled only by Compile and shared by every call on the same instance.
        /// </summary>
        private readonly List<Error> errors;

        /// <summary>
        /// Internal, so code in this assembly can create instances besides the shared one, each
        /// with its own error list.
        /// </summary>
        internal CompileService()
        {
            this.errors = new List<Error>();
        }
        
        public static CompileService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CompileService();
                }

                return instance;
            }
        }

        public IEnumerable<Error> CompileErrors
        {
            get
            {
                // Returns a copy, so a later Compile that clears the list leaves an array a caller
                // already holds unchanged.
                return this.errors.ToArray();
            }
        }

        /// <summary>
        /// Deletes the output file if one is present.
        /// </summary>
        public void CleanUp(CompileOptions options)
        {
            if (File.Exists(options.OutputPath))
            {
                File.Delete(options.OutputPath);
            }
        }
        
        public bool Compile(CompileOptions options)
        {
            // Cleared first so messages from an earlier call never mix with this one; on the
            // up-to-date path below the list stays empty.
            this.errors.Clear();

            // Only paths already in SourceFiles have a time to compare; in-memory Sources have none,
            // so any of them means a compile.
            if (!options.Sources.Any() && !this.NeedToCompile(options.OutputPath, options.SourceFiles))
            {
                return true;
            }
            
            var references = this.ResolveProjectReferences(options.ProjectPath, options.References.ToArray());
            
            Dictionary<string, string> providerOptions = new Dictionary<string, string>();
            providerOptions.Add(CompilerVersion, Version);

            CodeDomProvider provider;
            
            // Any compiler type other than CSharp selects the VB provider.
            if (options.CompilerType == CompilerType.CSharp)
            {
                provider = new CSharpCodeProvider(providerOptions);
            }
            else
            {
                provider = new VBCodeProvider(providerOptions);
            }

            var parameters = new CompilerParameters();
            this.CreateOutputFolder(options.OutputPath);

            parameters.OutputAssembly = options.OutputPath;
            parameters.WarningLevel = 4;
            parameters.TreatWarningsAsErrors = false;
            
            parameters.ReferencedAssemblies.AddRange(references.ToArray());

            // Each temp file path is added to options, so it stays in its SourceFiles after this
            // call, although the file itself is deleted once compiled.
            var tempFiles = new List<string>();
            foreach (var source in options.Sources)
            {
                var file = Path.GetTempFileName();
                File.WriteAllText(file, source);
                options.AddSourceFiles(file);
                tempFiles.Add(file);
            }

            List<string> sourceFiles = new List<string>();
            
            // Paths that no longer exist are dropped silently, including temp paths that an
            // earlier Compile added to these options and has since deleted.
            foreach (var file in options.SourceFiles)
            {
                if (File.Exists(file))
                {
                    sourceFiles.Add(file);
                }
            }
            
            var compilerResult = provider.CompileAssemblyFromFile(parameters, sourceFiles.ToArray());
            provider.Dispose();
            // Temp files are deleted whether or not the build reported errors.
            tempFiles.ForEach(File.Delete);

            if (compilerResult.Errors.HasErrors)
            {
                // Once any error exists, every entry in the collection is copied, warnings
                // included; a build with only warnings records nothing.
                foreach (CompilerError err in compilerResult.Errors)
                {
                    this.errors.Add(new Error(err));
                }
            }

            // Success needs no errors and also a native return value other than 1.
            return !compilerResult.Errors.HasErrors && compilerResult.NativeCompilerReturnValue != 1;
        }

        public IEnumerable<string> ResolveProjectReferences(string projectPath, params string[] references)
        {
            var outputs = new List<string>();

            // Order is kept and duplicates are not removed. Rooted paths are taken as given even
            // if the file is absent, and relative ones are tried under projectPath first, then
            // looked up by name with AssemblyHelpers.QueryAssemblyInfo.
            foreach (var item in references)
            {
                try
                {
                    if (Path.IsPathRooted(item))
                    {
                        outputs.Add(item);
                    }
                    else
                    {
                        // Any exception, such as Path.Combine rejecting a null projectPath, drops
                        // just this reference and moves on to the next.
                        try
                        {
                            var path = Path.Combine(projectPath, item);

                            if (File.Exists(path))
                            {
                                outputs.Add(path);
                            }
                            else
                            {
                                var gacAssembly = AssemblyHelpers.QueryAssemblyInfo(item);

                                // A name that is not installed gives an empty path and is skipped.
                                if (!string.IsNullOrEmpty(gacAssembly))
                                {
                                    outputs.Add(gacAssembly);
                                }
                            }
                        }
                        catch
                        {
                            // ignore, try different path
                        }
                    }
                }
                catch
                {
                    // ignore, try different path
                }
            }

            return outputs;
        }

        private void CreateOutputFolder(string path)
        {
            try
            {
                // For a bare file name GetDirectoryName returns an empty string and
                // CreateDirectory then throws; that and any other failure is swallowed.
                var folder = Path.GetDirectoryName(path);

                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
            }
            catch
            {
                // try folder create, ignore errors
            }
        }

        private bool NeedToCompile(string assemblyPath, IEnumerable<string> sourceFiles)
        {
            if (!File.Exists(assemblyPath))
            {
                return true;
            }

            // Holds the newest write time among the sources; with no sources it stays MinValue,
            // and the assembly counts as current.
            DateTime lastModTime = DateTime.MinValue;

            foreach (var source in sourceFiles)
            {
                DateTime modTime = File.GetLastWriteTime(source);

                if (modTime > lastModTime)
                {
                    lastModTime = modTime;
                }
            }

            // Equal times also rebuild: sources written at 10:05 or 10:00 against an assembly at
            // 10:00 return true, while an assembly at 10:06 returns false.
            return lastModTime >= File.GetLastWriteTime(assemblyPath);
        }
    }
}
