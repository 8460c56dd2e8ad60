/*
 * Wraps a collapse-button header docked at the top and a content panel filling the rest, so the
 * pair acts as one collapsible section. IsExpanded and SectionStyle only forward to the header.
 * IsBusy adds or removes a busy picture inside the content panel. The header's expand and collapse
 * changes are raised again as this control's own ExpandedChanged event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.UI.Controls.Plugin;

namespace Nokia.CareSuite.PlugIns.ProductInfoPrimitives
{
    [Designer(typeof(SectionDesigner))]
    public partial class Section : UserControl
    {
        /// <summary>
        /// Backing value for IsBusy; it is true exactly while the busy picture is a child of the
        /// content panel.
        /// </summary>
        private bool showBusyAnimation;

        public Section()
        {
            this.InitializeComponent();
            this.PerformLayout();
            // InitializeComponent already put the busy picture into the content panel, so this
            // call removes it and every new section starts not busy.
            IsBusy = false;
            // The busy picture is not owned by the panel while detached, so the section releases it.
            this.Disposed += (sender, e) => this.busyAnimationPictureBox.Dispose();
        }

        public event EventHandler<ExpandedChangedEventArgs> ExpandedChanged;

        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        new public AutoScaleMode AutoScaleMode
        {
            get { return base.AutoScaleMode; }
            set { base.AutoScaleMode = value; }
        }

        /// <summary>
        /// Content serialization lets the designer write out the panel's children as part of this
        /// section.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SectionContent InternalPanel
        {
            get { return this.contentPanel; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CollapseButton Header
        {
            get { return this.SectionHeader; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        new public Control.ControlCollection Controls
        {
            get { return base.Controls; }
        }

        public bool IsExpanded
        {
            get { return this.SectionHeader.IsExpanded; }
            set { this.SectionHeader.IsExpanded = value; }
        }

        public bool IsBusy
        {
            get
            {
                return this.showBusyAnimation;
            }
            set
            {
                this.showBusyAnimation = value;
                if (this.showBusyAnimation)
                {
                    this.contentPanel.Controls.Add(this.busyAnimationPictureBox);
                    // The picture is docked to fill, so bringing it to the front covers whatever
                    // content the panel already holds.
                    this.busyAnimationPictureBox.BringToFront();
                }
                else
                {
                    this.contentPanel.Controls.Remove(this.busyAnimationPictureBox);
                }
            }
        }
        public HeaderSectionStyle SectionStyle
        {
            get { return this.SectionHeader.Style; }
            set { this.SectionHeader.Style = value; }
        }

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                // The content panel takes the same value first, so it grows and shrinks together
                // with the section.
                this.contentPanel.AutoSize = value;
                base.AutoSize = value;
            }
        }

        private void HandleSectionHeaderExpandedChanged(object sender, ExpandedChangedEventArgs e)
        {
            // With no subscribers nothing is raised; the sender becomes this section and the
            // header's arguments pass through unchanged.
            if (this.ExpandedChanged != null)
            {
                this.ExpandedChanged(this, e);
            }
        }
    }
}
