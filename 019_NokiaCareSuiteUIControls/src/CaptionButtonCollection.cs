/*
 * A read-only list of caption buttons that can also be looked up by command, with named properties
 * for the five system commands. It wraps a private keyed collection whose key is each button's
 * Command.
 */
namespace Nokia.CareSuite.UI.Controls {
    using System;
    using System.Collections.ObjectModel;
    using Nokia.CareSuite.UI.Controls.Commands;

    public sealed class CaptionButtonCollection : ReadOnlyCollection<CaptionButton> {
        internal CaptionButtonCollection(CaptionButton[] captionButtons) : base(new InternalCaptionButtonCollection(captionButtons)) {
        }

        /// <summary>
        /// Each named property returns null when no button for that command was supplied.
        /// </summary>
        public CaptionButton CloseButton {
            get {
                return this[SystemCommands.CloseCommand];
            }
        }

        public CaptionButton HelpButton {
            get {
                return this[SystemCommands.HelpCommand];
            }
        }

        public CaptionButton MaximizeButton {
            get {
                return this[SystemCommands.MaximizeCommand];
            }
        }

        public CaptionButton MinimizeButton {
            get {
                return this[SystemCommands.MinimizeCommand];
            }
        }

        public CaptionButton RestoreButton {
            get {
                return this[SystemCommands.RestoreCommand];
            }
        }

        /// <summary>
        /// Returns the matching button, or null when there is none; a missing command never throws.
        /// </summary>
        public CaptionButton this[SystemCommand command] {
            get {
                InternalCaptionButtonCollection items = (InternalCaptionButtonCollection) base.Items;
                CaptionButton button;
                items.TryGetCaptionButton(command, out button);
                return button;
            }
        }

        private class InternalCaptionButtonCollection : KeyedCollection<SystemCommand, CaptionButton> {
            public InternalCaptionButtonCollection(CaptionButton[] captionButtons) {
                if (captionButtons == null) {
                    throw new ArgumentNullException("captionButtons");
                }
                foreach (CaptionButton button in captionButtons) {
                    // Adding through Items bypasses KeyedCollection's InsertItem, so no lookup
                    // dictionary is built and duplicate commands are not rejected. Lookups then
                    // scan the list and return the first match.
                    base.Items.Add(button);
                }
            }

            protected override SystemCommand GetKeyForItem(CaptionButton item) {
                return item.Command;
            }

            public bool TryGetCaptionButton(SystemCommand command, out CaptionButton button) {
                button = base.Contains(command) ? base[command] : null;
                return (button != null);
            }
        }
    }
}
