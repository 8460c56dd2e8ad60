using System.Threading;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish
{
    internal interface ISystemHelper
    {
        void QueueUserWorkItem(WaitCallback waitCallback);

        string GetRegistryValue(string registryKey, string registryValue);
    }
}
