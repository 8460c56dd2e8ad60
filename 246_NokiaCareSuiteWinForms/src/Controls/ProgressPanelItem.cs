/*
 * Holds a labelled step's status and shows it as an icon in a PictureBox that is attached later.
 * Setting Status to a new value, or attaching the holder, updates the icon. Until a holder is
 * attached, changes are only stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms.Controls
{
    public class ProgressPanelItem
    {
        private ProgressPanelItemStatuses _status;
        private PictureBox _statusIconHolder;

        public ProgressPanelItemStatuses Status
        {
            get { return _status; }
            set
            {
                // Assigning the current status again does nothing, so the icon is not reset.
                if(_status == value)
                    return;
                _status = value;
                RefreshIcon();
            }
        }

        public string Label
        {
            get; private set;
        }

        internal void SetStatusIconHolder(PictureBox statusIconHolder)
        {
            _statusIconHolder = statusIconHolder;
            RefreshIcon();
        }

        public ProgressPanelItem(string label)
        {
            Label = label;
        }

        public ProgressPanelItem(string label, ProgressPanelItemStatuses status)
        {
            Label = label;
            // The field is set directly; the icon is drawn once SetStatusIconHolder supplies a
            // PictureBox.
            _status = status;
        }

        private void RefreshIcon()
        {
            if (_statusIconHolder == null)
                return;
            switch (Status)
            {
                case ProgressPanelItemStatuses.None:
                    _statusIconHolder.Image = null;
                    break;
                case ProgressPanelItemStatuses.Busy:
                    _statusIconHolder.Image = Resources.current_icon;
                    break;
                case ProgressPanelItemStatuses.Succeded:
                    _statusIconHolder.Image = Resources.stepcompleteicon;
                    break;
                case ProgressPanelItemStatuses.Failed:
                    _statusIconHolder.Image = Resources.stepnotokicon;
                    break;
                default:
                    // Any status outside the four handled values throws, including at the moment a
                    // holder is attached.
                    throw new ArgumentOutOfRangeException("value");
            }
        }
    }
}
