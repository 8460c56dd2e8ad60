/*
 * Contract for a grid that edits a collection of DynamicDataItem parameters, reports edits through
 * ParameterChanged, and sets or clears an error for each parameter by its name.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Controls
{
    #region Public Interfaces

    public interface IParametersGrid
    {
        #region Events

        event EventHandler<ParameterChangedEventArgs> ParameterChanged;
        #endregion

        #region Properties

        ICollection<DynamicDataItem> Parameters { get; set; }

        int RowsVisible { get; set; }

        int RecommendedHeight { get; }

        /// <summary>
        /// Matches Control.Height in type and accessors, so a WinForms control that implements this
        /// interface gets it from its base class.
        /// </summary>
        int Height { set; get; }
        #endregion

        #region Methods

        void SetParameterError(string parameterName, string errorMessage);

        void ClearParameterError(string parameterName);
        #endregion
    } 
    #endregion
}
