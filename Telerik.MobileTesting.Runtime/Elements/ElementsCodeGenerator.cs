/*
 * Produces C# source that maps elements to their find query values. GenerateFile walks the tests,
 * groups each test's elements by screen name, and emits nested static classes with one string
 * array per element. SafeName turns any name into an identifier, and Unique appends a number on
 * clashes, with each name set scoped to one nesting level.
 */
namespace Telerik.MobileTesting.Runtime.Elements
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using Data.ObjectModel;

    /// <summary>
    /// Writes the C# source of the project's elements: in namespace "Project.Elements", one class
    /// per test, a nested class per screen and one member per element (children included) that
    /// holds the query values of its find clauses.
    /// </summary>
    public class ElementsCodeGenerator
    {
        private static ElementsCodeGenerator instance;

        /// <summary>
        /// Matches a leading digit or any non-word character, so "1st name" becomes "_st_name".
        /// </summary>
        private readonly Regex invalidChars = new Regex(@"^\d|\W", RegexOptions.Compiled);

        private ElementsCodeGenerator()
        {
        }

        public static ElementsCodeGenerator Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ElementsCodeGenerator();
                }

                return instance;
            }
        }

        public string GenerateFile(Project project)
        {
            var code = new StringBuilder();
            // Each dot-separated part of the project name is made safe on its own and the dots are
            // kept, so "My App.v2" gives namespace My_App.v2.Elements.
            code.AppendLine("namespace " + string.Join(".", project.Name.Split('.').Select(this.SafeName)) + ".Elements");
            code.AppendLine("{");
            var testNames = new HashSet<string>();
            foreach (var test in project.Tests)
            {
                string testName = this.Unique(this.SafeName(test.Name), testNames);
                code.AppendLine("    public static class " + testName);
                code.AppendLine("    {");
                // Seeded with the enclosing class's name because C# forbids a member named like
                // its enclosing type; the member set below is seeded the same way.
                var screenNames = new HashSet<string> { testName };
                // Elements without a screen name share one screen class named "_".
                foreach (var screen in test.Elements.GroupBy(e => e.ScreenName ?? string.Empty))
                {
                    string screenName = this.Unique(this.SafeName(screen.Key), screenNames);
                    code.AppendLine("        public static class " + screenName);
                    code.AppendLine("        {");
                    var memberNames = new HashSet<string> { screenName };
                    // Each element is followed by its direct children only; deeper descendants are
                    // not emitted.
                    foreach (var element in screen.SelectMany(e => new[] { e }.Concat(e.Children ?? Enumerable.Empty<Element>())))
                    {
                        // Values become verbatim strings with quotes doubled, and a null value
                        // becomes empty, so a"b is written as @"a""b".
                        var values = element.FindExpression.FindClauses.Select(c => "@\"" + (c.QueryValue ?? string.Empty).Replace("\"", "\"\"") + "\"");
                        code.AppendLine(string.Format(
                            "            public static readonly string[] {0} = new string[] {{ {1} }};",
                            this.Unique(this.SafeName(element.DisplayName), memberNames),
                            string.Join(", ", values)));
                    }

                    code.AppendLine("        }");
                }

                code.AppendLine("    }");
            }

            code.AppendLine("}");
            return code.ToString();
        }

        private string SafeName(string name)
        {
            return string.IsNullOrEmpty(name) ? "_" : this.invalidChars.Replace(name, "_");
        }

        /// <summary>
        /// Appends 1, 2, and so on until the name is free, then records it, so three screens called
        /// Login become Login, Login1 and Login2.
        /// </summary>
        private string Unique(string name, HashSet<string> taken)
        {
            string unique = name;
            for (int number = 1; taken.Contains(unique); number++)
            {
                unique = name + number;
            }

            taken.Add(unique);
            return unique;
        }
    }
}
