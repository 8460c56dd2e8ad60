/*
 * Lets a PictureBox act as a command trigger: each click on the picture box calls the base
 * InvokeCommand.
 */
namespace Nokia.CareSuite.WinForms.Views
{
    using System;
    using System.Windows.Forms;

    public class PictureBoxCommandTrigger : CommandTrigger
    {
        #region Constructor
        public PictureBoxCommandTrigger(PictureBox trigger)
            : base(trigger)
        {
            // Subscribing here means clicks invoke the command as soon as the trigger is
            // constructed.
            trigger.Click += new EventHandler(trigger_Click);
        }
        #endregion

        #region Properties

        public PictureBox Trigger
        {
            get
            {
                // Returns null if the base trigger is not a PictureBox.
                return base.Trigger as PictureBox;
            }
        }

        #endregion

        #region EventHandlers

        private void trigger_Click(object sender, EventArgs e)
        {
            InvokeCommand();
        }

        #endregion
    }
}
