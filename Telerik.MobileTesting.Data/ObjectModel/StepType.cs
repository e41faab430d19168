/*
 * The three kinds of test step: action, verification or wait.
 */
namespace Telerik.MobileTesting.Data.ObjectModel
{
    public enum StepType
    {
        Action,
        Verification,
        Wait
    }
}
