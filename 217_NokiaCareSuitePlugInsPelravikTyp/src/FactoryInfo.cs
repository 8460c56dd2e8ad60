namespace Nokia.CareSuite.PlugIns.PelravikTypeLabelPrint
{
    /// <summary>
    /// A factory record: its id and its country's name in English, French, Spanish and Brazilian Portuguese.
    /// </summary>
    internal class FactoryInfo
    {
        public FactoryInfo(string factoryId, string friendlyName, string friendlyNameFrench, string friendlyNameSpanish, string friendlyNameBrazilian)
        {
            this.FactoryId = factoryId;
            this.FriendlyName = friendlyName;
            this.FriendlyNameFrench = friendlyNameFrench;
            this.FriendlyNameSpanish = friendlyNameSpanish;
            this.FriendlyNameBrazilian = friendlyNameBrazilian;
        }

        public string FactoryId { get; private set; }

        public string FriendlyName { get; private set; }

        public string FriendlyNameFrench { get; private set; }

        public string FriendlyNameSpanish { get; private set; }

        public string FriendlyNameBrazilian { get; private set; }
    }
}
