/*
 * Models the parts of a form's caption, a text element and a set of buttons, each bound to a
 * non-null owning CareSuiteForm and placed by a DisplayRectangle that outside code assigns. Each
 * button carries one of the shared SystemCommand instances and passes it to its owner through Post
 * when clicked. The state flags IsVisible, IsEnabled, IsMouseOver and IsPressed have internal
 * setters, so only this assembly changes them.
 */
using System;
using System.Drawing;

namespace Nokia.CareSuite.WinForms.Forms {
    /// <summary>
    /// Each command is a single static instance, so buttons that use the same command share one
    /// object.
    /// </summary>
    public sealed class SystemCommands {
        public SystemCommands() { }

        public static readonly SystemCommand CloseCommand = new SystemCommand(0xF060, "Close");
      
        public static readonly SystemCommand HelpCommand = new SystemCommand(0xF180, "Help");
       
        public static readonly SystemCommand MinimizeCommand = new SystemCommand(0xF020, "Minimize");
       
        public static readonly SystemCommand MaximizeCommand = new SystemCommand(0xF030, "Maximize");
       
        public static readonly SystemCommand MouseMenuCommand = new SystemCommand(0xF090, "MouseMenu");
       
        public static readonly SystemCommand RestoreCommand = new SystemCommand(0xF120, "Restore");
    }

    public abstract class CaptionElement {
        private readonly CareSuiteForm ownerForm;

        public RectangleF DisplayRectangle { get; set; }

        public bool IsVisible { get; internal set; }

        public CareSuiteForm OwnerForm {
            get {
                return ownerForm;
            }
        }

        /// <summary>
        /// The constructor is internal, so only this assembly creates elements, and a null owner
        /// throws ArgumentNullException.
        /// </summary>
        internal CaptionElement(CareSuiteForm ownerForm) {
            if(ownerForm == null) {
                throw new ArgumentNullException("ownerForm");
            }

            this.ownerForm = ownerForm;
        }
    }

    public class CaptionText : CaptionElement {
        /// <summary>
        /// The text is read from the owner on every call, so it follows the form's Text instead of
        /// holding a copy.
        /// </summary>
        public string Text {
            get {
                return OwnerForm.Text;
            }
        }

        internal CaptionText(CareSuiteForm ownerForm) : base(ownerForm) { }
    }

    public sealed class CaptionButton : CaptionElement {
        private readonly SystemCommand command;
        private readonly string toolTipText;

        public SystemCommand Command {
            get {
                return command;
            }
        }

        public bool IsEnabled { get; internal set; }

        public bool IsMouseOver { get; internal set; }

        public bool IsPressed { get; internal set; }

        internal string ToolTipText {
            get {
                return toolTipText;
            }
        }

        /// <summary>
        /// An empty tooltip string passes these checks. New buttons start enabled and visible,
        /// while IsMouseOver and IsPressed keep their default of false.
        /// </summary>
        internal CaptionButton(CareSuiteForm ownerForm, SystemCommand command, string toolTipText) : base(ownerForm) {
            if(command == null) {
                throw new ArgumentNullException("command");
            } else if(toolTipText == null) {
                throw new ArgumentNullException("toolTipText");
            }

            this.command = command;
            this.toolTipText = toolTipText;

            IsEnabled = true;
            IsVisible = true;
        }

        /// <summary>
        /// Clicking a disabled button does nothing. Point.Round rounds each coordinate to the
        /// nearest integer, so a location of (10.6, 3.2) is posted as (11, 3).
        /// </summary>
        public void PerformClick() {
            if(IsEnabled) {
                command.Post(OwnerForm, Point.Round(DisplayRectangle.Location));
            }
        }
    }
}
