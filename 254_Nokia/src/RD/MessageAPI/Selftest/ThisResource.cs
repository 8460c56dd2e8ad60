/*
 * Stores the Selftest resource id byte, 53, which is returned by SelftestResource.ResourceId.
 */
namespace Nokia.RD.MessageAPI.Selftest
{
	internal class ThisResource
	{
        internal static byte resourceId = 53;
        
        static string versionId = "000.000";
	}
}
