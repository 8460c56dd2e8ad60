/*
 * Declares the contracts for three UI controls. A factory selector reports selection changes and
 * steps to the previous or next factory. A navigation strip reports button clicks and shows a
 * position out of a total. A parameters grid edits dynamic data items and marks errors on
 * individual parameters.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls
{
    public interface IFactoryInfoSelector
    {
        event EventHandler<FactorySelectionChangedEventArgs> FactorySelectionChanged;

        FactoryInfo SelectedFactory { get; }

        FactoryInfo SelectedSourceFactory { get; }

        /// <summary>
        /// Keys are factories, and each key maps to a collection of its source factories.
        /// </summary>
        void SetFactories(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories);

        void SelectPreviousFactory();

        void SelectNextFactory();
    }

    public interface INavigationStrip
    {
        event EventHandler<NavigationButtonClickedEventArgs> NavigationButtonClicked;

        void UpdatePosition(int index, int total);
    }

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
