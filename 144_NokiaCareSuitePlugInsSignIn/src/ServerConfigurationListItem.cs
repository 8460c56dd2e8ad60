/*
 * Pairs a ServerConfiguration with the text shown for it in a list control, so a selected entry
 * can be mapped back to its configuration through DataItem.
 */
namespace Nokia.CareSuite.PlugIns.SignIn
{
    using Nokia.FiRe.Repository;

    internal sealed class ServerConfigurationListItem
    {
        private readonly string text;

        private readonly ServerConfiguration dataItem;

        public ServerConfigurationListItem(string text, ServerConfiguration dataItem)
        {
            this.text = text;
            this.dataItem = dataItem;
        }

        public ServerConfiguration DataItem
        {
            get
            {
                return this.dataItem;
            }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
        }

        /// <summary>
        /// List controls that display items via ToString show the stored text, which the presenter
        /// sets to the configuration's Name.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
