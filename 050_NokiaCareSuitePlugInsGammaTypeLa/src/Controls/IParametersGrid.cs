using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint.Controls
{
    /// <summary>
    /// Parameters grid.
    /// </summary>
    public interface IParametersGrid
    {
        /// <summary>
        /// Notifies on parameter change.
        /// </summary>
        event EventHandler<ParameterChangedEventArgs> ParameterChanged; 

        /// <summary>
        /// Gets or sets parameters.
        /// </summary>
        ICollection<DynamicDataItem> Parameters { get; set; }

        /// <summary>
        /// Gets or sets Rows Visible.
        /// </summary>
        int RowsVisible { get; set; }

        /// <summary>
        /// Gets Recommended Height.
        /// </summary>
        int RecommendedHeight { get; }

        /// <summary>
        /// Gets or sets height.
        /// </summary>
        int Height { get; set; }

        /// <summary>
        /// Shows error for specified parameter.
        /// </summary>
        /// <param name="parameterName">Parameter name.</param>
        /// <param name="errorMessage">Error message.</param>
        void SetParameterError(string parameterName, string errorMessage);

        /// <summary>
        /// Clears error message for specified parameter.
        /// </summary>
        /// <param name="parameterName">Parameter name.</param>
        void ClearParameterError(string parameterName);
    }
}
