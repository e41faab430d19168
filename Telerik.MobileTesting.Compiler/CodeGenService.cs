/*
 * Produces source text for new C# or VB classes by taking a fixed template string from
 * CodeTemplates and substituting a namespace and a class name into it. Each public Generate method
 * only picks a template and hands it to GenerateCode. GenerateCode first forces each name into an
 * identifier shape and then fills the two placeholders. The service keeps no per-call state, so
 * the one shared instance can serve any number of calls.
 */
namespace Telerik.MobileTesting.Compiler
{
    using System.Text.RegularExpressions;

    public class CodeGenService
    {
        /// <summary>
        /// Placeholders are replaced with string.Replace, so every occurrence in a template is
        /// substituted, not just the first.
        /// </summary>
        private const string ClassToken = "$safeitemname$";
        private const string NamespaceToken = "$rootnamespace$";
        private static CodeGenService instance;

        /// <summary>
        /// Matches a leading digit or any non-word character, and each match becomes one
        /// underscore, so "2nd Page" becomes "_nd_Page".
        /// </summary>
        private readonly Regex invalidClassChars = new Regex(@"^\d|\W", RegexOptions.Compiled);
        /// <summary>
        /// Same as the class pattern but lets dots through, so "1.My-App" becomes "_.My_App".
        /// </summary>
        private readonly Regex invalidNamespaceChars = new Regex(@"^\d|[^\.\w]", RegexOptions.Compiled);
        /// <summary>
        /// Names that already match are used untouched. Because this pattern rejects dots, any
        /// dotted namespace goes through the namespace pattern, which keeps its dots.
        /// </summary>
        private readonly Regex validIdentifier = new Regex(@"^[a-zA-Z_]\w*$", RegexOptions.Compiled);
        
        private CodeGenService()
        {
        }

        public static CodeGenService Instance
        {
            get
            {
                // Created on first access and reused on every later access.
                if (instance == null)
                {
                    instance = new CodeGenService();
                }

                return instance;
            }
        }

        public string GenerateCSharpGenericCodeClass(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.CSharpGenericClassTemplate, namespaceName, className);
        }

        public string GenerateVBGenericCodeClass(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.VBGenericClassTemplate, namespaceName, className);
        }

        public string GenerateCSharpIOSCodeBehind(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.CSharpIOSCodeBehindTemplate, namespaceName, className);
        }

        public string GenerateVBIOSCodeBehind(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.VBIOSCodeBehindTemplate, namespaceName, className);
        }

        public string GenerateCSharpAndroidCodeBehind(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.CSharpAndroidCodeBehindTemplate, namespaceName, className);
        }

        public string GenerateVBAndroidCodeBehind(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.VBAndroidCodeBehindTemplate, namespaceName, className);
        }

        public string GenerateCSharpWebCodeBehind(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.CSharpWebCodeBehindTemplate, namespaceName, className);
        }

        public string GenerateVBWebCodeBehind(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.VBWebCodeBehindTemplate, namespaceName, className);
        }

        public string GenerateCSharpHybridAndroidCodeBehind(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.CSharpHybridAndroidCodeBehindTemplate, namespaceName, className);
        }

        public string GenerateVBHybridAndroidCodeBehind(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.VBHybridAndroidCodeBehindTemplate, namespaceName, className);
        }

        public string GenerateCSharpHybridIOSCodeBehind(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.CSharpHybridIOSCodeBehindTemplate, namespaceName, className);
        }

        public string GenerateVBHybridIOSCodeBehind(string namespaceName, string className)
        {
            return this.GenerateCode(CodeTemplates.VBHybridIOSCodeBehindTemplate, namespaceName, className);
        }

        private string GenerateCode(string code, string namespaceName, string className)
        {
            // A null name makes IsMatch throw ArgumentNullException, while an empty name fails the
            // check and comes out of Replace still empty.
            if (!this.validIdentifier.IsMatch(namespaceName))
            {
                namespaceName = this.invalidNamespaceChars.Replace(namespaceName, "_");
            }

            code = code.Replace(NamespaceToken, namespaceName);

            if (!this.validIdentifier.IsMatch(className))
            {
                className = this.invalidClassChars.Replace(className, "_");
            }

            code = code.Replace(ClassToken, className);

            return code;
        }
    }
}
