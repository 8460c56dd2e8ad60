/*
 * A collapsible section: a CollapseButton header docked at the top and a content panel below it,
 * which also hosts a busy picture box. When the header reports an expansion change, the section
 * shows or hides the content panel, resizes itself unless AutoSize is on, and then raises its own
 * ExpandedChanged. The content height at collapse is kept in oldHeight so that the next expand
 * restores it. IsBusy adds or removes the busy picture box inside the content panel.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.ComponentModel;
using Nokia.CareSuite.UI.Controls.Buttons;


namespace Nokia.CareSuite.UI.Controls.Plugin
{
    /// <summary>
    /// Workflow section to split user control to plugins.
    /// </summary>
    [Designer(typeof(SectionDesigner))]
    public partial class Section : UserControl
    {
        /// <summary>
        /// Raised only after the section has applied the header's change, so handlers see the new
        /// visibility and height; the header's arguments are passed on unchanged.
        /// </summary>
        public event EventHandler<ExpandedChangedEventArgs> ExpandedChanged;

        /// <summary>
        /// Supress Autosize Mode Browsable
        /// </summary>
        [Browsable(true),
        EditorBrowsableAttribute(EditorBrowsableState.Always),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new System.Windows.Forms.AutoScaleMode AutoScaleMode
        {
            get { return base.AutoScaleMode; }
            set { base.AutoScaleMode = value; }
        }

        #region Private members
        /// <summary>
        /// Content panel height saved on collapse; it stays zero until the first collapse, and zero
        /// makes the next expand compute a preferred height instead.
        /// </summary>
        private int oldHeight;
        private bool showBusyAnimation;
        #endregion

        [Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SectionContent InternalPanel
        {
            get { return contentPanel; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CollapseButton Header
        {
            get { return SectionHeader; }
        }

        /// <summary>
        /// Hidden from serialization, so the header and content panel are not written out as
        /// children; content children are serialized through InternalPanel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ControlCollection Controls
        {
            get { return base.Controls; }
        }

        #region Public members
        /// <summary>
        /// Gets or sets control is in expanded mode or not.
        /// </summary>
        public bool IsExpanded
        {
            // The expanded state lives only in the header; the section keeps no copy of it.
            set { SectionHeader.IsExpanded = value; }
            get { return SectionHeader.IsExpanded; }
        }

        /// <summary>
        /// Setting this property to true, wait screen is shown.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return showBusyAnimation;
            }
            set
            {
                showBusyAnimation = value;
                if (showBusyAnimation)
                {
                    // The picture box is moved into the content panel each time busy is turned on,
                    // and BringToFront puts it ahead of controls added earlier in the z-order.
                    contentPanel.Controls.Add(busyAnimationPictureBox);
                    busyAnimationPictureBox.BringToFront();
                }
                else
                {
                    // Turning busy off removes the box from the panel rather than hiding it, so it
                    // takes no part in layout while idle.
                    contentPanel.Controls.Remove(busyAnimationPictureBox);
                }
            }
        }

        /// <summary>
        /// Gets or sets Section header style.
        /// </summary>
        public HeaderSectionStyle SectionStyle
        {
            get
            {
                return SectionHeader.Style;
            }

            set
            {
                SectionHeader.Style = value;
            }
        }

        public override bool AutoSize
        {
            set
            {
                // Forwarded to the content panel as well, because SectionHeader_ExpandedChanged
                // skips manual height changes when AutoSize is true and the panel must then size
                // itself.
                contentPanel.AutoSize = value;
                base.AutoSize = value;
            }
            get
            {
                return base.AutoSize;
            }
        }
        #endregion

        /// <summary>
        /// Creates new section control.
        /// </summary>
        public Section()
        {
            InitializeComponent();
            this.PerformLayout();

            // InitializeComponent already put the busy box in the content panel, so a new section
            // starts with it removed.
            IsBusy = false;
        }

        #region Private methods

        /// <summary>
        /// Example with a 26 pixel header: collapsing a 124 pixel panel saves 124, sets the panel
        /// to 0 and the section to 26; expanding again sets the panel to 124 and the section to
        /// 150.
        /// </summary>
        private void SetInternalPanelHeight(bool isExpanded)
        {
            if (isExpanded)
            { //is expanded
                // If the panel was already 0 high when collapsed, oldHeight stays 0 and the height
                // is recomputed here.
                if (oldHeight > 0)
                { //use old height
                    Height = oldHeight + SectionHeader.Height;
                    contentPanel.Height = oldHeight;
                }
                else
                { //calculate new height
                    // A zero proposed size places no limit on the preferred size.
                    Size size = InternalPanel.GetPreferredSize(new Size(0, 0));
                    Height = size.Height + SectionHeader.Height;
                    contentPanel.Height = size.Height;
                }
            }
            else
            {
                //save height
                oldHeight = contentPanel.Height;

                //set height to 0
                contentPanel.Height = 0;
                Height = SectionHeader.Height;
            }
        }
        private void SectionHeader_ExpandedChanged(object sender, ExpandedChangedEventArgs e)
        {
            // Layout is suspended so that the visibility and height changes are applied in a
            // single layout pass.
            SuspendLayout();
            InternalPanel.Visible = e.IsExpanded;
            if (!AutoSize)
            {
                SetInternalPanelHeight(e.IsExpanded);
            }

            ResumeLayout();

            if (ExpandedChanged != null)
            {
                ExpandedChanged(this, e);
            }
        }
        #endregion
    }
}
