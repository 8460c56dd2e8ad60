/*
 * The contract the presenter uses to reach the model. Connection list changes and the selected
 * connection arrive as events. The presenter sets the selection and the automatic-selection flag,
 * loads that flag once with InitializeAutomaticProductSelection, and asks for refreshes.
 */
using System;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Connectivity;
using System.ComponentModel.Composition;

namespace Nokia.CareSuite.PlugIns.ConnectionSelection
{
    internal interface IConnectionSelectionModel
    {
        event EventHandler<ConnectionEventArgs> ConnectionAdded;

        event EventHandler<ConnectionEventArgs> ConnectionRemoved;

        event EventHandler<ConnectionEventArgs> ConnectionUpdated;

        event EventHandler<SelectedConnectionChangedEventArgs> SelectedConnectionChanged;
        
        event EventHandler AutomaticProductSelectionEnabledChanged;

        IConnection SelectedConnection { get; set; }

        bool AutomaticProductSelectionEnabled { get; set; }
        
        ReadOnlyCollection<IConnection> GetAllConnections();

        void InitializeAutomaticProductSelection();

        void RefreshConnection(IConnection connection);
    }
}
