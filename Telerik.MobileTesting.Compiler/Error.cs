/*
 * Wraps a CodeDom compiler error and formats its message, file name and line into one readable
 * string.
 */
using System.CodeDom.Compiler;

namespace Telerik.MobileTesting.Compiler
{
    public class Error
    {
        private CompilerError error;

        internal Error(CompilerError compilerError)
        {
            error = compilerError;
        }

        public override string ToString()
        {
            return string.Format("'{0}' error in file '{1}' at line '{2}'", error.ErrorText, error.FileName, error.Line);
        }
    }
}
