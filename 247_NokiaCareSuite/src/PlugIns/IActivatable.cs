namespace Nokia.CareSuite.PlugIns
{
    /// <summary>
    /// Provides an abstract interface to activatable classes.
    /// </summary>
    public interface IActivatable
    {
        /// <summary>
        /// Activates the current instance.
        /// 
        /// See each individual implementation for more information.
        /// </summary>
        void Activate();

        /// <summary>
        /// Deactivates the current instance.
        /// 
        /// See each individual implementation for more information.
        /// </summary>
        void Deactivate();
    }
}
