/*
 * Contract for a control that lets the user pick a factory and one of its source factories, taken
 * from a dictionary that maps each factory to its sources, and that raises
 * FactorySelectionChanged.
 */
using System;
using System.Collections.Generic;

namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint.Controls
{
    public interface IFactoryInfoSelector
    {
        #region Events

        event EventHandler<FactorySelectionChangedEventArgs> FactorySelectionChanged;
        #endregion

        #region Properties

        FactoryInfo SelectedFactory { get; }

        FactoryInfo SelectedSourceFactory { get; }
        #endregion

        #region Methods

        void SetFactories(IDictionary<FactoryInfo, ICollection<FactoryInfo>> factories);

        void SelectPreviousFactory();

        void SelectNextFactory();
        #endregion
    }
}
