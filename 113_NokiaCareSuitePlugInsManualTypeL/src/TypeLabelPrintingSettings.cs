namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
	/// <summary>
	/// Represents settings used to print the generated label.
	/// </summary>
	public class TypeLabelPrintingSettings
	{
		/// <param name="offsetX">The offset in the X-axis.</param>
		/// <param name="offsetY">The offset in the Y-axis.</param>
		/// <param name="multiplier">The multiplier value used to print each alpha.
		/// If more then 1 each alpha is printed multiple number of times.</param>
		public TypeLabelPrintingSettings(int offsetX, int offsetY, int multiplier)
		{
			OffsetX = offsetX;
			OffsetY = offsetY;
			Multiplier = multiplier;
		}

		/// <summary>
		/// Gets the offset in the X-axis.
		/// </summary>
		public int OffsetX { get; private set; }
		
		/// <summary>
		/// Gets the offset in the Y-axis.
		/// </summary>
		public int OffsetY { get; private set; }

		/// <summary>
		/// Gets the multiplier value used to print each alpha.
		/// If more then 1 each alpha is printed multiple number of times.
		/// </summary>
		public int Multiplier { get; private set; }
	}
}
