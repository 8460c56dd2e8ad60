/*
 * Serves as the base view for editing settings: subclasses override the empty Initialize, Register
 * and Unregister hooks and call the protected fire methods to raise DataChanged or
 * RequestAppRestart. There are two ways to build it. The parameterless constructor leaves
 * Controller null, while the other requires a non-null controller. Both fire methods wrap the
 * event call, so an exception thrown by a handler is written to the tracer instead of reaching the
 * subclass that fired it.
 */
using System;
using System.ComponentModel;
using Nokia.CareSuite.Framework.Diagnostics;
using Nokia.CareSuite.Framework.Preferences.Editing;
using Nokia.CareSuite.WinForms;
using Nokia.CareSuite.WinForms.Properties;
using Nokia.CareSuite.WinForms.Views;

namespace Nokia.CareSuite.Framework.Preferences
{
    public partial class PreferenceEditView : UserControlView, IView, IPreferenceEditView
    {
        #region NECESSARY PARAMETERLESS CONSTRUCTOR
        /// <summary>
        /// Necessary for Task Loader plugin instancing -> do not use this yourself.
        /// </summary>
        public PreferenceEditView()
        {
            // A view built this way never has m_Controller assigned, so Controller returns null
            // for it.
            InitializeComponent();
        }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// PreferenceEditView constructor.
        /// </summary>
        /// <param name="controller"> PreferenceEditViewController.</param>
        public PreferenceEditView(PreferenceEditViewController controller)
        {
            // The check runs before assignment, so a view built through this constructor always
            // has a non-null Controller.
            if (controller == null)
            {
                throw new ArgumentNullException("controller",
                    Resources.ArgumentNullException_PreferenceEditView_PreferenceEditViewController);
            }

            m_Controller = controller;

            // The attribute -based task loader will not come over here, 
            // since it uses the parameterless constructor instead.
            InitializeComponent();
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// These attributes show Text in the designer and in code completion again. The new
        /// property only forwards to base.Text, so getting or setting it behaves exactly like the
        /// inherited one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        new public string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        public PreferenceEditViewController Controller
        {
            get
            {
                return m_Controller;
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// The three empty virtual hooks do nothing here, so a subclass that does not override them
        /// gets no behaviour from them.
        /// </summary>
        public virtual void Initialize()
        {
        }

        public virtual void Register()
        {
        }

        public virtual void Unregister()
        {
        }
        #endregion

        #region FIELDS
        private PreferenceEditViewController m_Controller = null;
        #endregion

        #region EVENTS
        public event EventHandler<EventArgs> DataChanged;

        public event EventHandler<EventArgs> RequestAppRestart;
        #endregion

        #region EVENT FIRING
        /// <summary>
        /// The sender is passed through exactly as given, whereas FireDataChangedEvent always
        /// reports this view as the sender.
        /// </summary>
        protected void FireRequestAppRestartEvent(object sender)
        {
            // Event wrapped by try/catch for maximum robustness.
            try
            {
                // The event field is null when no one has subscribed, hence the check. If one
                // subscriber throws, the remaining subscribers in the invocation list are not
                // called, and the error is only traced.
                if (RequestAppRestart != null)
                {
                    RequestAppRestart(sender, EventArgs.Empty);
                }
            }
            catch (Exception error)
            {
                CareSuiteTracer<PreferenceEditView>.WriteError(error,
                    "RequestAppRestart-event firing caught an exception:");
            }
        }

        protected void FireDataChangedEvent()
        {
            // Event wrapped by try/catch for maximum robustness.
            try
            {
                if (DataChanged != null)
                {
                    DataChanged(this, EventArgs.Empty);
                }
            }
            catch (Exception error)
            {
                CareSuiteTracer<PreferenceEditView>.WriteError(error,
                    "DataChanged-event firing caught an exception:");
            }
        }
        #endregion 

        #region IView
        /// <summary>
        /// This explicit implementation is seen only through IView and returns the control's Name,
        /// which the designer sets to "PreferenceEditView" unless it is changed later.
        /// </summary>
        string IView.Name
        {
            get
            {
                return base.Name;
            }
        }
        #endregion
    }
}
