/*
 * Carries one component's reply: its status code, id, name and titled Info entries.
 */
using Nokia.RD.MessageAPI.PhoneInfo.Tables;

namespace Nokia.Braretix.Product.Information
{
    public struct ComponentInfo
    {
        public int respStatus;
        public int componentId;
        public string componentName;
        public Info[] componentInfos;
    }
}
