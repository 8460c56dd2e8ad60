/*
 * Contract for a grid that edits DynamicDataItem parameters, raises ParameterChanged when one is
 * edited, and shows or clears an error message per parameter name.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint.Controls
{
    public interface IParametersGrid
    {
        event EventHandler<ParameterChangedEventArgs> ParameterChanged;

        ICollection<DynamicDataItem> Parameters { get; set; }

        int RowsVisible { get; set; }

        int RecommendedHeight { get; }

        int Height { get; set; }

        void SetParameterError(string parameterName, string errorMessage);

        void ClearParameterError(string parameterName);
    }
}
