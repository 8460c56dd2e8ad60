namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// <placeholder>
    /// Provides data for the <see cref="IParameterControl.ParametersChanged"/> event.
    /// </placeholder>
    /// </summary>
    public class ParameterChangedEventArgs : EventArgs
    {
        /// <summary>
        /// <placeholder>
        /// Initializes a new instance of the <see cref="ParameterChangedEventArgs"/> class.
        /// </placeholder>
        /// </summary>
        /// <param name="allParameters">All parameters.</param>
        /// <param name="changedParameter">Changed parameter.</param>
        public ParameterChangedEventArgs(ICollection<DynamicDataItem> allParameters, DynamicDataItem changedParameter)
        {
            // AllParameters is the full set after the change, so listeners can revalidate
            // dependent values with ChangedParameter as context.
            this.AllParameters = allParameters;
            this.ChangedParameter = changedParameter;
        }

        /// <summary>
        /// <placeholder>
        /// Gets the all parameters.
        /// </placeholder>
        /// </summary>
        public ICollection<DynamicDataItem> AllParameters { get; private set; }

        /// <summary>
        /// <placeholder>
        /// Gets the changed parameter.
        /// </placeholder>
        /// </summary>
        public DynamicDataItem ChangedParameter { get; private set; }
    }
}
