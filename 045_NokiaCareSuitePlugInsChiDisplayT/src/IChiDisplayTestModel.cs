namespace Nokia.CareSuite.PlugIns.ChiDisplayTest
{
    using System;
    using Nokia.Chi.Product.UserInterface;

    /// <summary>
    /// The interface describing the Presenter (called Model according to MVP convention).
    /// Supports CHI Display service activation and deactivation for the Display test
    /// and selecting a display test pattern to be shown in product screen.
    /// </summary>
    public interface IChiDisplayTestModel
    {
        /// <summary>
        /// Event which is fired when the Display Test has been started.
        /// </summary>
        event EventHandler<EventArgs> DisplayTestStarted;

        /// <summary>
        /// Event which is fired when the Display Test has been stopped.
        /// </summary>
        event EventHandler<ErrorEventArgs> DisplayTestStopped;

        /// <summary>
        /// Event which is fired when an error has occured during
        /// performing display test.
        /// </summary>
        event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Activates proper CHI Display service.
        /// </summary>
        void Activate();

        /// <summary>
        /// Frees the CHI Display service instance and cleans up
        /// pattern list if product is disconnected.
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Selects the Display Pattern to be shown in the CHI phone.
        /// </summary>
        /// <param name="pattern">Display pattern</param>
        void SelectPattern(DisplayPattern pattern);
    }
}
