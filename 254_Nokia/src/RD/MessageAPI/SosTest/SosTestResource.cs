/*
 * Exposes the SosTest resource id, 88 from the internal ThisResource, and a process-wide static
 * switch that is only stored and read here.
 */
namespace Nokia.RD.MessageAPI.SosTest
{
	public class SosTestResource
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
    
    public static byte ResourceId
    {
      get
      {
        return ThisResource.resourceId;
      }
    }
  }
}
