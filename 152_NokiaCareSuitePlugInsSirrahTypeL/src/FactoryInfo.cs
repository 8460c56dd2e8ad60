/*
 * Immutable description of one factory: its id, friendly names in four languages and an IsDefault
 * flag chosen by the creator. DisplayFormat joins the main friendly name and the id using the
 * current culture. For example, the name "Plant" with the id "F1" gives "Plant (F1)".
 */
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    public class FactoryInfo
    {
        public FactoryInfo(string factoryId, string friendlyName, string friendlyNameFrench, string friendlyNameSpanish, string friendlyNameBrazilian, bool isDefault)
        {
            FactoryId = factoryId;
            FriendlyName = friendlyName;
            FriendlyNameFrench = friendlyNameFrench;
            FriendlyNameSpanish = friendlyNameSpanish;
            FriendlyNameBrazilian = friendlyNameBrazilian;
            IsDefault = isDefault;
        }

        public string FactoryId { get; private set; }
        public string FriendlyName { get; private set; }
        public string FriendlyNameFrench { get; private set; }
        public string FriendlyNameSpanish { get; private set; }
        public string FriendlyNameBrazilian { get; private set; }
        public bool IsDefault { get; private set; }
        
        public string DisplayFormat
        {
            get { return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", FriendlyName, FactoryId); }
        }
    }
}
