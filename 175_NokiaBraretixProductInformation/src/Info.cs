/*
 * Holds one title and value text pair, the element type of component info arrays.
 */
using Nokia.RD.MessageAPI.PhoneInfo.Tables;
using Nokia.RD.MessageAPI.PhoneInfo.Types;


namespace Nokia.Braretix.Product.Information
{
    public struct Info
    {
        public string title;
        public string infodata;
    }
}
