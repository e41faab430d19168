/*
 * The language of the project's code files; None is the default value of a new enum field.
 */
namespace Telerik.MobileTesting.Data.ObjectModel
{
    public enum ProjectCodeLanguage
    {
        None,
        CSharp,
        VisualBasic
    }
}
