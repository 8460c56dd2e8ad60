/*
 * Stores the SosTest resource id byte, 88, which is returned by SosTestResource.ResourceId.
 */
namespace Nokia.RD.MessageAPI.SosTest
{
	internal class ThisResource
	{
        internal static byte resourceId = 88;
	  static string versionId = "005.001";
	}
}
