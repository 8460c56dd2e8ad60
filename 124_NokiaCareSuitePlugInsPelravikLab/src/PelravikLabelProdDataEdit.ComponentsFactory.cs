/*
 * Builds a label component over a given connection; the model requests a fresh one for every read
 * and write.
 */
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Label.Label;

namespace Nokia.CareSuite.PlugIns.PelravikLabelProdDataEdit
{
	internal class ComponentsFactory : IComponentsFactory
	{
		public IPelravikLabel CreatePelravikLabelComponent(IPelravikConnection pelravikConnection)
		{
			return PelravikLabel.CreateInstance(pelravikConnection);
		}
	}
}
