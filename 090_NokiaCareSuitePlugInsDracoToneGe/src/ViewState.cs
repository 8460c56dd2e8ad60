/*
 * Display states; WarningWithoutProperties gets the implicit value 3.
 */
namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    public enum ViewState { Inactivated = 0, Normal = 1, Warning = 2 , WarningWithoutProperties}
}
