/*
 * Selects the source language a CompileOptions targets, one of two values.
 */
namespace Telerik.MobileTesting.Compiler
{
    public enum CompilerType
    {
        CSharp,
        VB
    }
}
