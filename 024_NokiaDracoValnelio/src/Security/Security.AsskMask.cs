/*
 * The ASSK mask of the local-mode security: which ASED data are created. It is the SIM lock type
 * of the variant package (InfineonSimLock2 or InfineonSimLock3).
 */
namespace Nokia.Draco.Valnelio.Security
{
    public partial class Security
    {
        private uint CreateAsskMask()
        {
            return (uint)this.GetSimLockType();
        }
    }
}
