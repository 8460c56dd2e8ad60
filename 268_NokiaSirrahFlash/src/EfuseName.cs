/*
 * Lists the efuses that BlowEfuses can map onto the wrapper's efuse names.
 */
namespace Nokia.Sirrah.Flash
{
    public enum EfuseName
    {
        EnableSbc,
        EnableDaa,
        EnableSla,
        EnableRootCert,
        SwControlJtag,
    }
}
