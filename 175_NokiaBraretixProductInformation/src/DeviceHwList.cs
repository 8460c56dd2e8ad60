/*
 * Describes one hardware list entry: a component's id, name and titled Info entries, but without
 * ComponentInfo's status code.
 */
using Nokia.RD.MessageAPI.PhoneInfo.Tables;
using Nokia.RD.MessageAPI.PhoneInfo.Types;

namespace Nokia.Braretix.Product.Information
{
    public struct DeviceHwList
    {
        public int componentId;
        public string componentName;
        public Info[] componentInfos;
    }
}
