/*
 * Holds only a static settable switch, shared across the process; no resource id is exposed here.
 */
namespace Nokia.RD.MessageAPI.NtaBbTest
{
	public class NtaBbTestResource
	{
		static bool canThrowValueOutOfRangeException = false;
		public static bool CanThrowValueOutOfRangeException
		{
			get
			{
				return canThrowValueOutOfRangeException;
			}
			set
			{
				canThrowValueOutOfRangeException = value;
			}
		}
	}
}
