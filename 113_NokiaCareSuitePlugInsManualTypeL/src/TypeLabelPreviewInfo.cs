/*
 * Pairs a rendered type label image with the dynamic data items still missing for it, both fixed
 * at construction.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
	internal class TypeLabelPreviewInfo
	{
		public TypeLabelPreviewInfo(
			Image typeLabelImage,
			ICollection<DynamicDataItem> missingTypeLabelParametres)
		{
			TypeLabelImage = typeLabelImage;
			MissingTypeLabelParametres = missingTypeLabelParametres;
		}

		public Image TypeLabelImage { get; private set; }
		public ICollection<DynamicDataItem> MissingTypeLabelParametres { get; private set; }
	}
}
