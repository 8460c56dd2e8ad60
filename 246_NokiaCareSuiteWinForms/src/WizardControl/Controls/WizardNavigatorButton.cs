/*
 * Flags naming the wizard navigation buttons; each has its own bit, so combinations such as
 * BackNextFinish (1|2|8 = 11) fit in one value.
 */
using System;

namespace Nokia.CareSuite.WinForms.WizardControl.Controls
{
    [Flags]
    public enum WizardNavigatorButton
    {
        None = 0,
        Back = 1,
        Next = 2,
        Skip = 4,
        Finish = 8,
        Cancel = 16,

        BackNextFinish = Back | Next | Finish,
        BackNextSkipFinish = Back | Next | Skip | Finish
    }
}
