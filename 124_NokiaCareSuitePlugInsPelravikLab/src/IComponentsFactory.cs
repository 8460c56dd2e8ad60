/*
 * Abstracts creating a label component: the caller passes in a connection and gets the component
 * back.
 */
using Nokia.Pelravik.Label.Label;
using Nokia.Pelravik.Connectivity;
namespace Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit
{
    public interface IComponentsFactory
    {
        IPelravikLabel CreatePelravikLabelComponent(IPelravikConnection pelravikConnection);
    }
}
