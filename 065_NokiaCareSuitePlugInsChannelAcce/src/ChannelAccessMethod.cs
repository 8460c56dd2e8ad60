using System;
namespace Nokia.CareSuite.PlugIns.ChannelAccessMethodExtension
{
	/// <summary>
	/// Holds one product's channel access method. A value of Unspecified means no method was given
	/// or the given one was not recognised.
	/// </summary>
	public class ChannelAccessMethod
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ChannelAccessMethod"/> class.
		/// </summary>
		/// <param name="channelAccessMethodType">Type of the channel access method.</param>
		public ChannelAccessMethod(ChannelAccessMethodType channelAccessMethodType) {
			ChannelAccessMethodType = channelAccessMethodType;
		}

		#endregion

		/// <summary>
		/// Shared by every unspecified result, so readers hand out this one instance instead of
		/// allocating a new one.
		/// </summary>
		private static readonly ChannelAccessMethod UnspecifiedInstance = new ChannelAccessMethod();

		private ChannelAccessMethod()
		{
			ChannelAccessMethodType = ChannelAccessMethodType.Unspecified;
		}

		/// <summary>
		/// Gets the unspecified.
		/// </summary>
		/// <value>
		/// The unspecified.
		/// </value>
		public static ChannelAccessMethod Unspecified
		{
			get { return UnspecifiedInstance; }
		}

		/// <summary>
		/// Gets the type of the channel access method.
		/// </summary>
		/// <value>
		/// The type of the channel access method.
		/// </value>
		public ChannelAccessMethodType ChannelAccessMethodType { get; protected set; }

		/// <summary>
		/// Gets a value indicating whether this instance is specified.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is specified; otherwise, <c>false</c>.
		/// </value>
		public bool IsSpecified
		{
			// Specified means any type other than Unspecified, so a new enum member counts as
			// specified without changes here.
			get { return this.ChannelAccessMethodType != Nokia.CareSuite.PlugIns.ChannelAccessMethodExtension.ChannelAccessMethodType.Unspecified; }
		}
	}
}
