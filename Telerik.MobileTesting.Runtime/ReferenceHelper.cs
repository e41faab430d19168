/*
 * Finds the loaded framework, data and runtime assemblies by simple name. It returns them as
 * Assembly objects, or as file paths added to compile options. GetCompileOptions joins the
 * project's own references, these runtime paths and the project's source files into one
 * CompileOptions for a C# or VB build.
 */
namespace Telerik.MobileTesting.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using Telerik.MobileTesting.Compiler;
    using Telerik.MobileTesting.Data;
    using Telerik.MobileTesting.Data.ObjectModel;
    using Telerik.MobileTesting.Framework;

    internal static class ReferenceHelper
    {
        /// <summary>
        /// These are matched exactly, and case-sensitively, against AssemblyName.Name, which
        /// excludes version and culture.
        /// </summary>
        static readonly string[] RuntimeAssemblies = new string[]
        {
            "Telerik.MobileTesting.Framework",
            "Telerik.MobileTesting.Data",
            "Telerik.MobileTesting.Runtime"
        };

        /// <summary>
        /// The static constructor runs before any member is used. Touching these types therefore
        /// loads the runtime and framework assemblies before the first scan of the AppDomain. The
        /// data assembly is not forced here.
        /// </summary>
        static ReferenceHelper()
        {
            //Make sure AppDomain "Load" runtime framework types
            Type test = typeof(MobileTestBase);
            test = typeof(Device);
        }

        public static async Task<IEnumerable<Assembly>> LoadRuntimeReferences()
        {
            var assemblies = new List<Assembly>();
            // The scan runs on a thread pool thread. The list is filled only inside the lambda and
            // returned after the await, so no other code touches it at the same time.
            await Task.Run(() =>
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly == null)
                        continue;

                    AssemblyName name = assembly.GetName();
                    if (name == null)
                        continue;

                    if (RuntimeAssemblies.Contains(name.Name))
                        assemblies.Add(assembly);
                }
            });

            return assemblies;
        }

        public static IEnumerable<string> GetRuntimeReferencePaths()
        {
            List<string> paths = new List<string>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly == null)
                    continue;

                AssemblyName name = assembly.GetName();
                if (name == null)
                    continue;

                // Location gives the file on disk that is passed to the compiler as a reference.
                if (RuntimeAssemblies.Contains(name.Name))
                    paths.Add(assembly.Location);
            }

            return paths;
        }

        public static CompileOptions GetCompileOptions(Project project)
        {
            // Every language other than CSharp maps to the VB compiler.
            var compilerType = project.Settings.CodeLanguage == ProjectCodeLanguage.CSharp ? CompilerType.CSharp : CompilerType.VB;
            // For Path "C:\p", BinFolder "bin" and Name "Tests", the output is
            // "C:\p\bin\Tests.dll". If BinFolder is rooted, Path.Combine drops the project path.
            string binPath = Path.Combine(project.Path, project.Settings.BinFolder, project.Name + ".dll");

            CompileOptions options = new CompileOptions(compilerType);
            options.ProjectPath = project.Path;
            options.OutputPath = binPath;
            options.AddReferences(project.Settings.References.ToArray());
            // Runtime references are added after the project's own references, so a test project
            // can compile against the framework types without listing them.
            options.AddReferences(GetRuntimeReferencePaths().ToArray());
            options.AddSourceFiles(project.CodeItems.Select(ci => ci.Path).ToArray());
            return options;
        }
    }
}
