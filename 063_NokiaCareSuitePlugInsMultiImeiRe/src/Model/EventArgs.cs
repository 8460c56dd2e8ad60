namespace Nokia.CareSuite.PlugIns.MultiImeiReader.Model
{
    using System;

    /// <summary>
    /// The base Class for all Events that contain a "Data" property.
    /// </summary>
    public class EventArgs<TData> : EventArgs
    {
        #region Private member data
        /// <summary>
        /// The data object that is always available in any Event.
        /// </summary>
        private TData data;
        #endregion

        /// <summary>
        /// Initializes a new instance of the EventArgs class.
        /// </summary>
        /// <param name="data">The read-only data object to be passed with the event.</param>
        public EventArgs(TData data) : this(data, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the EventArgs class.
        /// </summary>
        /// <param name="data">The data object to be passed with the event.</param>
        /// <param name="setable">Whether the Data can be set or not.</param>
        public EventArgs(TData data, bool setable)
        {
            // Data and Setable are fixed at construction; Setable has a private setter, so a
            // handler can never unlock Data later.
            this.data = data;
            this.Setable = setable;
        }

        #region Public properties
        /// <summary>
        /// Gets or sets the contained data.
        /// </summary>
        public TData Data
        {
            get
            {
                return this.data;
            }
            set
            {
                // Read-only by default: the one-argument constructor passes false, so assigning
                // Data throws unless the raiser opted in to letting handlers replace the value.
                if (this.Setable)
                {
                    this.data = value;
                }
                else
                {
                    // A plain Exception is thrown, so callers cannot single out this case by
                    // exception type.
                    throw new Exception("Cannot set the Data property as the object is not marked as setable.");
                }
            }
        }

        /// <summary>
        /// Gets whether the Data property can be set or not.
        /// </summary>
        public bool Setable { get; private set; }
        #endregion
    }
}
