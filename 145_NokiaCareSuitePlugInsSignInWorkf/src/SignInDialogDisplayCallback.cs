/*
 * Delegate type; returning true applies the out configuration, while false cancels going online.
 */
using Nokia.CareSuite.FiRe;

namespace Nokia.CareSuite.PlugIns.SignInWorkflow
{
    internal delegate bool SignInDialogDisplayCallback(out FiReManagerConfiguration configuration);
}
