namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    /// <summary>
    /// How a read value is compared with the expected one (key "compareType"). The names after
    /// Matches are second names of the same comparisons.
    /// </summary>
    public enum CompareTypes
    {
        Equal,
        NotEqual,
        Contains,
        DoesNotContain,
        StartsWith,
        EndsWith,
        Matches,
        NotContains = DoesNotContain,
        StartWith = StartsWith,
        EndWith = EndsWith,
        Like = Matches,
        RegEx = Matches
    }
}
