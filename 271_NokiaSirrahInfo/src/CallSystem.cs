/*
 * Gives the two call-system kinds distinct integer codes, 1 and 2.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum CallSystem : int
    {
        Cs = 1,
        Voip = 2
    }
}
