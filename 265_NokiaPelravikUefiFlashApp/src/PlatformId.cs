/*
 * Splits a dotted platform identifier into its four named parts and keeps the full text for
 * ToString.
 */
namespace Nokia.Pelravik.Uefi.FlashApp
{
	public class PlatformId
	{
		private string fullPlatformId;

		public string Manufacturer { get; private set; }
		public string Family { get; private set; }
		public string ProductName { get; private set; }
		public string Version { get; private set; }

		/// <summary>
		/// Splitting stops at four pieces, so "a.b.c.d.e" gives Version "d.e". With three pieces
		/// Version is empty, and fewer than three throws IndexOutOfRangeException.
		/// </summary>
		public void SetPlatformId(string platformId)
		{
			string[] sections = platformId.Split(new []{'.'}, 4);
			Manufacturer = sections[0];
			Family = sections[1];
			ProductName = sections[2];
			Version = sections.Length == 4 ? sections[3] : string.Empty;
			fullPlatformId = platformId;
		}

		public override string ToString()
		{
			return fullPlatformId;
		}
	}
}
