namespace Nokia.CareSuite.PlugIns.ChannelAccessMethodExtension
{
	/// <summary>
	/// Unspecified is zero, so default values and unset fields mean unspecified.
	/// </summary>
	public enum ChannelAccessMethodType
	{
		/// <summary>
		///   Unspecified means that no channel access method was specified.
		/// </summary>
		Unspecified = 0,

		/// <summary>
		/// Indicates that the product uses CDMA.
		/// </summary>
		CDMA,
	}
}
