using System;

namespace Nokia.CareSuite.Framework
{
    /// <summary>
    /// Provide a dynamic data container for event arguments.
    /// </summary>
    /// <typeparam name="TData">Unified access to the event data.</typeparam>
    public class EventArgs<TData> : EventArgs
    {
        /// <summary>
        /// Hold the data assigned on creation.
        /// </summary>
        private TData data;

        /// <summary>
        /// Initializes a new instance of <see cref="EventArgs{TData}"/> with 
        /// original event args.
        /// </summary>
        /// <param name="data">Generic data object.</param>
        public EventArgs(TData data) : this(data, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="EventArgs{TData}"/> with 
        /// original event args.
        /// </summary>
        /// <param name="data">Generic data object.</param>
        /// <param name="setable">Allows data to be set.</param>
        public EventArgs(TData data, bool setable)
        {
            this.data = data;
            this.Setable = setable;
        }

        /// <summary>
        /// Gets the data associated with the current instances type.
        /// </summary>
        public TData Data
        {
            get
            {
                return this.data;
            }
            set
            {
                if (this.Setable)
                {
                    this.data = value;
                    return;
                }

                throw new System.Exception("Cannot set the Data property as the object is not marked as setable.");
            }
        }

        /// <summary>
        /// Gets a value specifying if the data property can be set.
        /// </summary>
        public bool Setable
        {
            get;
            private set;
        }
    }
}
