/*
 * A caption button tied to one system command. It holds the enabled, hover, pressed and visible
 * flags that decide which image is drawn, and posts its command to the owner form when clicked.
 */
namespace Nokia.CareSuite.UI.Controls {
    using System;
    using System.Drawing;
    using Nokia.CareSuite.UI.Controls.Commands;
    using System.Windows.Forms;

    public sealed class CaptionButton : CaptionElement {
        private readonly SystemCommand command;
        private readonly string toolTipText;

        /// <summary>
        /// The command and tool-tip text must not be null; a new button starts enabled and visible.
        /// </summary>
        internal CaptionButton(CareSuiteForm ownerForm, SystemCommand command, string toolTipText) : base(ownerForm) {
            if (command == null) {
                throw new ArgumentNullException("command");
            }
            if (toolTipText == null) {
                throw new ArgumentNullException("toolTipText");
            }
            this.command = command;
            this.toolTipText = toolTipText;
            this.IsEnabled = true;
            this.IsVisible = true;
        }

        /// <summary>
        /// Does nothing when the button is disabled; otherwise posts the command with the button's
        /// top-left corner rounded to whole pixels.
        /// </summary>
        public void PerformClick() {
            if (this.IsEnabled) {
                this.command.Post(base.OwnerForm, Point.Round(base.DisplayRectangle.Location));
            }
        }

        public SystemCommand Command {
            get {
                return this.command;
            }
        }

        public bool IsEnabled { get; internal set; }

        public bool IsMouseOver { get; internal set; }

        public bool IsPressed { get; internal set; }

        internal string ToolTipText {
            get {
                return this.toolTipText;
            }
        }
    }
}
