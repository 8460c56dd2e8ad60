/*
 * Arguments handed to a CareSuiteFormAdapter: the form, the graphics and affected bounds of a
 * paint pass, the caption button or text being drawn, and the caption parts to arrange.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Nokia.CareSuite.WinForms.Forms
{
    public class CareSuiteFormEventArgs : EventArgs
    {
        private readonly CareSuiteForm form;

        internal CareSuiteFormEventArgs(CareSuiteForm form)
        {
            if (form == null)
            {
                throw new ArgumentNullException("form");
            }
            this.form = form;
        }

        public CareSuiteForm Form
        {
            get { return form; }
        }
    }

    public class CareSuiteFormRenderEventArgs : CareSuiteFormEventArgs
    {
        private readonly RectangleF affectedBounds;
        private readonly Graphics graphics;

        internal CareSuiteFormRenderEventArgs(CareSuiteForm form, RectangleF affectedBounds, Graphics graphics)
            : base(form)
        {
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }
            this.affectedBounds = affectedBounds;
            this.graphics = graphics;
        }

        public RectangleF AffectedBounds
        {
            get { return affectedBounds; }
        }

        public Graphics Graphics
        {
            get { return graphics; }
        }
    }

    public class CareSuiteFormRenderCaptionButtonEventArgs : CareSuiteFormRenderEventArgs
    {
        private readonly CaptionButton captionButton;

        internal CareSuiteFormRenderCaptionButtonEventArgs(CaptionButton captionButton, Graphics graphics)
            : base(NotNull(captionButton).OwnerForm, captionButton.DisplayRectangle, graphics)
        {
            this.captionButton = captionButton;
        }

        public CaptionButton CaptionButton
        {
            get { return captionButton; }
        }

        private static CaptionButton NotNull(CaptionButton captionButton)
        {
            if (captionButton == null)
            {
                throw new ArgumentNullException("captionButton");
            }
            return captionButton;
        }
    }

    public class CareSuiteFormRenderCaptionTextEventArgs : CareSuiteFormRenderEventArgs
    {
        private readonly CaptionText text;

        internal CareSuiteFormRenderCaptionTextEventArgs(CareSuiteForm form, CaptionText text, Graphics graphics)
            : base(form, NotNull(text).DisplayRectangle, graphics)
        {
            this.text = text;
        }

        public CaptionText CaptionText
        {
            get { return text; }
        }

        private static CaptionText NotNull(CaptionText captionText)
        {
            if (captionText == null)
            {
                throw new ArgumentNullException("captionText");
            }
            return captionText;
        }
    }

    public class CareSuiteFormArrangeCaptionEventArgs : CareSuiteFormEventArgs
    {
        private readonly RectangleF captionDisplayRectangle;
        private readonly CaptionButtonCollection captionButtons;
        private readonly CaptionText captionText;
        private readonly CaptionIcon captionIcon;

        internal CareSuiteFormArrangeCaptionEventArgs(CareSuiteForm form, RectangleF captionRectangle, CaptionButtonCollection captionButtons, CaptionText captionText, CaptionIcon captionIcon)
            : base(form)
        {
            if (captionButtons == null)
            {
                throw new ArgumentNullException("captionButtons");
            }
            if (captionText == null)
            {
                throw new ArgumentNullException("captionText");
            }
            if (captionIcon == null)
            {
                throw new ArgumentNullException("captionIcon");
            }
            this.captionDisplayRectangle = captionRectangle;
            this.captionButtons = captionButtons;
            this.captionText = captionText;
            this.captionIcon = captionIcon;
        }

        public CaptionButtonCollection CaptionButtons
        {
            get { return captionButtons; }
        }

        public RectangleF CaptionDisplayRectangle
        {
            get { return captionDisplayRectangle; }
        }

        public CaptionIcon CaptionIcon
        {
            get { return captionIcon; }
        }

        public CaptionText CaptionText
        {
            get { return captionText; }
        }
    }

    /// <summary>
    /// The caption buttons of a form, with the five system-command buttons by name. A command
    /// that has no button gives null.
    /// </summary>
    public sealed class CaptionButtonCollection : ReadOnlyCollection<CaptionButton>
    {
        internal CaptionButtonCollection(CaptionButton[] captionButtons)
            : base(captionButtons)
        {
        }

        public CaptionButton CloseButton
        {
            get { return this[SystemCommands.CloseCommand]; }
        }

        public CaptionButton HelpButton
        {
            get { return this[SystemCommands.HelpCommand]; }
        }

        public CaptionButton MaximizeButton
        {
            get { return this[SystemCommands.MaximizeCommand]; }
        }

        public CaptionButton MinimizeButton
        {
            get { return this[SystemCommands.MinimizeCommand]; }
        }

        public CaptionButton RestoreButton
        {
            get { return this[SystemCommands.RestoreCommand]; }
        }

        public CaptionButton this[SystemCommand command]
        {
            get
            {
                foreach (CaptionButton button in this)
                {
                    if (button.Command == command)
                    {
                        return button;
                    }
                }
                return null;
            }
        }
    }
}
