/*
 * Compiles a test project, loads the assemblies it references and its built dll, and creates and
 * drives the code-behind object for the test held in RunContext.Current. Callers compile, load
 * references, then load the project dll before calling LoadTestCodeBehind for the current test.
 * After that they can invoke its hooks or methods, and they call UnLoadTestCodeBehind when done.
 * The single shared instance keeps the loaded assembly, its path and a map from each test to its
 * code-behind object. Every lookup is keyed on RunContext.Current.Test, so that test must stay the
 * same across these calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Telerik.MobileTesting.Cli.MessageServerHandler;
using Telerik.MobileTesting.Compiler;
using Telerik.MobileTesting.Data;
using Telerik.MobileTesting.Data.ObjectModel;
using Telerik.MobileTesting.Runtime;
using Telerik.MobileTesting.Runtime.Elements;

namespace Telerik.MobileTesting.Runner
{
    class CodeHandler
    {
        /// <summary>
        /// Created on first access through Instance and reused afterwards.
        /// </summary>
        private static CodeHandler _instance;

        private Assembly _projectDll;
        private string _projectDllPath;
        /// <summary>
        /// Add throws on a duplicate key, so loading the same test twice without unloading it in
        /// between throws.
        /// </summary>
        private readonly Dictionary<Test, MobileTestBase> _testCodeInstances;

        private CodeHandler()
        {
            _testCodeInstances = new Dictionary<Test, MobileTestBase>();
        }

        public static CodeHandler Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CodeHandler();
                }

                return _instance;
            }
        }
        
        /// <summary>
        /// Joins each error from CompileService's compile errors, one per line; gives an empty
        /// string when there are none.
        /// </summary>
        public string CompileError
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var error in CompileService.Instance.CompileErrors)
                {
                    sb.AppendLine(error.ToString());
                }

                return sb.ToString();
            }
        }

        public bool CompileProject(Project project)
        {
            // Visual Basic projects skip compilation and are reported as successful;
            // LoadProjectReferences likewise does nothing for them.
            if (project.Settings.CodeLanguage == ProjectCodeLanguage.VisualBasic)
            {
                return true;
            }

            var compileOptions = ReferenceHelper.GetCompileOptions(project);

            // The generated elements code is compiled as an extra source alongside the options
            // built by ReferenceHelper.
            var elementsClassCode = ElementsCodeGenerator.Instance.GenerateFile(project);
            compileOptions.AddSources(new string[] { elementsClassCode });

            return CompileService.Instance.Compile(compileOptions);
        }

        public void LoadProjectReferences(Project project)
        {
            if (project.Settings.CodeLanguage == ProjectCodeLanguage.VisualBasic)
            {
                return;
            }

            var references = CompileService.Instance.ResolveProjectReferences(project.Path, project.Settings.References.ToArray());
            foreach (var reference in references)
            {
                // LoadDll returns null on failure, so a reference that cannot be loaded is skipped
                // without an error.
                LoadDll(reference);
            }
        }

        public void LoadProjectDll(Project project)
        {
            // For example, Path "proj", BinFolder "bin" and Name "Demo" give "proj\bin\Demo.dll".
            var dllPath = Path.Combine(project.Path, project.Settings.BinFolder, project.Name + ".dll");
            // A failed load leaves _projectDll null while the path is still stored, which
            // LoadTestCodeBehind uses to retry.
            this._projectDll = LoadDll(dllPath);
            this._projectDllPath = dllPath;
        }

        public void LoadTestCodeBehind()
        {
            var codeBehindType = RunContext.Current.Test.MappedTo;

            if (string.IsNullOrEmpty(codeBehindType))
            {
                throw new ArgumentException("Test's to code-behind mapping is missing or wrong!");
            }

            // The mapping must contain a dot: "Tests.Login" splits into two parts and passes,
            // while "Login" alone is rejected.
            var codeBehindArray = codeBehindType.Split('.');

            if (codeBehindArray.Length < 2)
            {
                throw new ArgumentException("Test's 'QualifiedName' is invalid!");
            }
           

            // Requires LoadProjectDll to have run first; a dll that failed to load there is loaded
            // again so that its error is thrown, and with throwOnError set, an unknown name throws.
            var type = (_projectDll ?? Assembly.LoadFrom(_projectDllPath)).GetType(codeBehindType, true);
            if (type == null)
            {
                throw new ArgumentException(string.Format("Type '{0}' was not found!", codeBehindType));
            }

            // Needs a public parameterless constructor; the as cast yields null for a type that
            // does not derive from MobileTestBase.
            var instance = Activator.CreateInstance(type) as MobileTestBase;
            if (instance == null)
            {
                throw new ArgumentException("Code behind class should inherit 'MobileTestBase'");
            }

            instance.Initialize(RunContext.Current);
            _testCodeInstances.Add(RunContext.Current.Test, instance);
        }
       
        public void UnLoadTestCodeBehind()
        {
            // Removing a test that was never loaded does nothing.
            _testCodeInstances.Remove(RunContext.Current.Test);
        }

        public void InvokeBeforeTestStarted()
        {
            try
            {
                // A missing code-behind or an exception from the hook is swallowed, so hooks
                // cannot stop a run.
                var test = _testCodeInstances[RunContext.Current.Test];
                test.OnBeforeTestStarted();
            }
            catch
            {
            }
        }

        public void InvokeAfterTestCompleted()
        {
            try
            {
                var test = _testCodeInstances[RunContext.Current.Test];
                test.OnAfterTestCompleted();
            }
            catch
            {
            }
        }

        public void InvokeTestMethod(string qualifiedName)
        {
            // Unlike the hooks, a missing code-behind is an error here.
            if (!_testCodeInstances.ContainsKey(RunContext.Current.Test))
            {
                throw new Exception(string.Format("Test '{0}' code-behind is missing in assembly build!", RunContext.Current.Test.Name));
            }

            var testCodeBehind = _testCodeInstances[RunContext.Current.Test];
            InvokeMethod(testCodeBehind, qualifiedName);
        }

        private Assembly LoadDll(string reference)
        {
            try
            {
                return Assembly.LoadFrom(reference);
            }
            catch
            {
                return null;
            }
        }

        private void InvokeMethod(MobileTestBase testBase, string methodName)
        {
            try
            {
                // GetMethod finds public methods by name, and Invoke passes no arguments, so the
                // target must take none.
                var methodInfo = testBase.GetType().GetMethod(methodName);

                if (methodInfo == null)
                {
                    throw new ArgumentException(string.Format("Method '{0}' not found!", methodName));
                }

                methodInfo.Invoke(testBase, null);
            }
            catch (Exception e)
            {
                // Invoke wraps the method's exception in a TargetInvocationException; rethrowing
                // the inner one surfaces the test's own exception to the caller.
                throw (e.InnerException != null) ? e.InnerException : e;
            }
        }
    }
}
