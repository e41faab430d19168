namespace Telerik.MobileTesting.Data.ActionDescriptors
{
    /// <summary>
    /// The kind of tap (key "tapType"). Each platform records its own spelling; every spelling is
    /// a second name of one of the first five values.
    /// </summary>
    public enum TapType
    {
        TapCenter,
        TapAtLocation,
        TapCenterLeft,
        TapCenterRight,
        TapAndHold,
        Calculated = TapCenter,
        Center = TapCenter,
        FromTopLeft = TapCenter,
        AtLocation = TapAtLocation,
        AtPorint = TapAtLocation,
        WithOffset = TapAtLocation,
        CenterLeft = TapCenterLeft,
        LeftCenter = TapCenterLeft,
        CenterRight = TapCenterRight,
        RightCenter = TapCenterRight,
        AndHold = TapAndHold,
        Hold = TapAndHold
    }
}
