/*
 * Holds the MTC resource id byte, 21, which is read through MtcResource.ResourceId.
 */
namespace Nokia.RD.MessageAPI.Mtc
{
	internal class ThisResource
	{
        internal static byte resourceId = 21;
        
        static string versionId = "001.002";
	}
}
