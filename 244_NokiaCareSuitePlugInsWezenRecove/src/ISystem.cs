/*
 * Groups the system services the plug-in calls behind one interface: queueing thread-pool work,
 * reading registry values, opening file streams and loading XML documents.
 */
using System.Xml;
using System.Threading;
using System.IO;

namespace Nokia.CareSuite.PlugIns.WezenRecovery
{
    interface ISystem
    {
        void QueueUserWorkItem(WaitCallback waitCallback);
        
        string GetRegistryValue(string registryKey, string registryValue);
        
        Stream GetFileStream(string path);
        
        XmlDocument OpenXmlDocument(string path);
    }
}
