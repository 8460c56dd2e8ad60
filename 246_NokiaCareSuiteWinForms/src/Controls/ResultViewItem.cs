using System.Collections.Generic;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Item to be showed on a result view.
    /// </summary>
    public class ResultViewItem
    {
        private readonly ResultViewItemStatuses _status;
        private readonly string _name;
        private readonly string _description;
        private readonly List<ResultViewItem> _items = new List<ResultViewItem>();

        /// <summary>
        /// Initializes a new <see cref="ResultViewItem"/>.
        /// </summary>
        /// <param name="name">Name of the item.</param>
        /// <param name="description">Description of the item.</param>
        /// <param name="status">Status of the item.</param>
        public ResultViewItem(string name, string description, ResultViewItemStatuses status)
        {
            _name = name;
            _description = description;
            _status = status;
        }

        /// <summary>
        /// Name of the item.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Description of the item.
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Status of the item.
        /// </summary>
        public ResultViewItemStatuses Status
        {
            get { return _status; }
        }

        /// <summary>
        /// Sub-items of the item.
        /// </summary>
        public IList<ResultViewItem> Items
        {
            get { return _items; }
        }

        internal Label RelatedLabel { get; set; }
    }
}
