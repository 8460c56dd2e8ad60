/*
 * A Windows Forms dialog exported through MEF that serves as a passive view: its event handlers
 * forward to a presenter, and the presenter calls back through the explicitly implemented view
 * interface to fill the grid, set the status text or close the dialog. Initialize creates the
 * presenter, so it must run before the form loads; the importing constructor calls it right after
 * the designer setup. Both setters move themselves onto the UI thread when they are called from
 * another thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.SupportedProducts
{
    [Export( typeof( ISupportedProductsView ) )]
    public sealed partial class SupportedProductsView : CareSuiteForm, ISupportedProductsView
    {
        /// <summary>
        /// Null until Initialize runs, and every event handler dereferences it.
        /// </summary>
        private SupportedProductsPresenter presenter;

        /// <summary>
        /// MEF uses this constructor; chaining to the parameterless constructor runs
        /// InitializeComponent before the presenter is built.
        /// </summary>
        [ImportingConstructor]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public SupportedProductsView( IApplicationConfiguration applicationConfiguration,
                                      IProductSupportConfigurationReader productSupportConfigurationReader ) : this()
        {
            this.Initialize( applicationConfiguration, productSupportConfigurationReader );
        }

        public SupportedProductsView()
        {
            this.InitializeComponent();
        }

        public void Initialize( IApplicationConfiguration applicationConfiguration,
                                IProductSupportConfigurationReader productSupportConfigurationReader )
        {
            this.presenter = new SupportedProductsPresenter( this, new SupportedProductsModel( applicationConfiguration, productSupportConfigurationReader ) );
        }

        void ISupportedProductsView.SetSupportedProductListItems( IEnumerable<SupportedProductListItem> supportedProductListItems )
        {
            // A call from a non-UI thread re-enters this method on the grid's thread through
            // Invoke, which blocks until the rows are set.
            if ( this.supportedProductsGridView.InvokeRequired )
            {
                this.supportedProductsGridView.Invoke( new Action<IEnumerable<SupportedProductListItem>>( ( (ISupportedProductsView)this ).SetSupportedProductListItems ),
                                                       supportedProductListItems );
            }
            else
            {
                this.supportedProductsGridView.Rows.Clear();

                var rowsToAdd = new List<DataGridViewRow>();
                foreach ( SupportedProductListItem productListItem in supportedProductListItems )
                {
                    var row = new DataGridViewRow();
                    // CreateCells gives the row one cell per grid column, so index 0 is the single
                    // display-name column; the cell holds the item and shows its ToString text.
                    row.CreateCells( this.supportedProductsGridView );
                    DataGridViewCell cell = row.Cells[ 0 ];
                    cell.Value = productListItem;
                    rowsToAdd.Add( row );
                }

                // Rows are collected first and then added in a single AddRange call after the
                // Clear.
                this.supportedProductsGridView.Rows.AddRange( rowsToAdd.ToArray() );
            }
        }

        void ISupportedProductsView.SetStatusText( string text )
        {
            if ( this.statusLabel.InvokeRequired )
            {
                this.statusLabel.Invoke( new Action<string>( ( (ISupportedProductsView)this ).SetStatusText ), text );
            }
            else
            {
                this.statusLabel.Text = text;
            }
        }

        void ISupportedProductsView.Close()
        {
            base.Close();
        }

        private void HandleSupportedProductsViewLoad( object sender, EventArgs e )
        {
            this.presenter.OnViewLoaded();

            if ( this.InvokeRequired )
            {
                this.Invoke( new MethodInvoker( () => { this.ActiveControl = this.FilterProductTextBox; } ) );
            }
            else
            {
                // Focusing the filter box after the list is filled lets the user narrow the list
                // by typing straight away.
                this.ActiveControl = this.FilterProductTextBox;
            }
        }

        private void HandleCloseButtonClick( object sender, EventArgs e )
        {
            this.presenter.OnCloseButtonClicked();
        }

        private void HandleKeyDown( object sender, KeyEventArgs e )
        {
            // 27 is the Escape key code; KeyPreview on the form lets this handler run even when a
            // child control has focus.
            if ( e.KeyValue == 27 )
            {
                this.presenter.OnCloseButtonClicked();
            }
        }

        private void HandleFilterChanged( object sender, EventArgs e )
        {
            this.presenter.OnFilterChanged( this.FilterProductTextBox.Text );
        }
    }
}
