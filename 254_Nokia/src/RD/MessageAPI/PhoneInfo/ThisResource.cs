/*
 * Stores the PhoneInfo resource id byte, 27, which is returned by PhoneInfoResource.ResourceId.
 */
namespace Nokia.RD.MessageAPI.PhoneInfo
{
	internal class ThisResource
	{
        internal static byte resourceId = 27;
        
        static string versionId = "001.001";
	}
}
