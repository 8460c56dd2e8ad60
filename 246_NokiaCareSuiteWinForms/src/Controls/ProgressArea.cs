/*
 * Gathers a heading label, a progress control and a small busy animation, stacked in three table
 * rows, behind one set of properties that each pass straight through to the child control holding
 * the value. Progress and ActivityAnimationAnchor handle calls from other threads by marshalling
 * them to the control's thread, while the other properties touch the child controls directly.
 * Setting ActivityAnimationVisible also sets text auto-size and the animation's anchor, so those
 * two follow whatever visibility was chosen last.
 */
using System;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    public sealed partial class ProgressArea : TableLayoutPanel
    {
        public ProgressArea()
        {
            InitializeComponent();

            lblHeading.Text = Properties.Resources.CareSuiteStatusArea_Title_Text;

            // Going through the setter also turns text auto-size off and anchors the animation on
            // all four sides, so it fills the third row.
            ActivityAnimationVisible = false;
        }

        #region Public Properties

        public string Heading
        {
            get
            {
                return lblHeading.Text;
            }
            set
            {
                lblHeading.Text = value;
            }
        }

        public int Progress
        {
            get
            {
                return progressControl.Value;
            }
            set
            {
                if (progressControl.InvokeRequired)
                {
                    // Synchronous Invoke re-enters this setter on the control's thread, so a
                    // worker-thread caller waits until the value and any state reset have been
                    // applied.
                    progressControl.Invoke(new MethodInvoker(delegate
                    {
                        Progress = value;
                    }));
                    return;
                }

                progressControl.Value = value;
                //If the Progress == 0 i.e. before start of loading, reset to "normal"
                if (progressControl.Value == 0)       
                    ProgressState = ProgressBarState.Normal;
            }
        }

        public int Maximum
        {
            get
            {
                return progressControl.Maximum;
            }
            set
            {
                progressControl.Maximum = value;
            }
        }

        public ProgressBarState ProgressState
        {
            get
            {
                return progressControl.State;
            }
            set
            {
                progressControl.State = value;
            }
        }

        public String Activity
        {
            get
            {
                return busyAnimationSmall.ActivityText;
            }
            set
            {
                busyAnimationSmall.ActivityText = value;
            }
        }

        public bool ActivityAnimationVisible
        {
            get
            {
                return busyAnimationSmall.AnimationVisible;
            }
            set
            {
                busyAnimationSmall.AnimationVisible = value;
                ActivityAnimationTextAutoSize = value;
                // When visible, anchoring only to Top keeps the animation at its own size, centred
                // at the top of its row; when hidden, anchoring to all sides stretches it so the
                // activity text fills the row.
                ActivityAnimationAnchor = value ? AnchorStyles.Top : AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
        }

        public AnchorStyles ActivityAnimationAnchor
        {
            get
            {
                if (InvokeRequired)
                {
                    AnchorStyles result = AnchorStyles.None;
                    // Invoke is synchronous, so result is assigned before it is returned; None is
                    // only its starting value.
                    Invoke(new MethodInvoker(delegate
                    { result = ActivityAnimationAnchor; }));

                    return result;
                }

                return busyAnimationSmall.Anchor;
            }
            set
            {
                if (InvokeRequired)
                {
                    // BeginInvoke is asynchronous, so a caller on another thread returns before
                    // the anchor has actually changed.
                    BeginInvoke(new MethodInvoker(delegate
                    { busyAnimationSmall.Anchor = value; }));
                    return;
                }

                busyAnimationSmall.Anchor = value;
            }
        }

        public Boolean ActivityAnimationTextAutoSize
        {
            get
            {
                return busyAnimationSmall.ActivityTextAutoSize;
            }
            set
            {
                busyAnimationSmall.ActivityTextAutoSize = value;
            }
        }

        #endregion
    }
}
