/*
 * Dialog result codes: None is -1, Ok is 0, then Cancel 1 through Continue 7.
 */
namespace Nokia.CareSuite.WinForms
{
    public enum ChoiceCode
    {
        None = -1,
        Ok = 0,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No,
        Continue
    }
}
