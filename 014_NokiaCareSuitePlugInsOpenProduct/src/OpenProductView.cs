/*
 * Windows Forms dialog that implements IOpenProductView and passes every user action to an
 * OpenProductPresenter. MEF creates it through the importing constructor, which builds the
 * presenter and model from three injected services. The parameterless constructor only builds the
 * controls, so Initialize must run before the form loads or the handlers will use a null
 * presenter. Each grid row keeps one SupportedProductListItem in its only cell, and every handler
 * reads the item back from that cell. The methods the presenter calls switch to the UI thread when
 * they need to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.OpenProduct
{
    [Export( typeof( IOpenProductView ) )]
    public sealed partial class OpenProductView : CareSuiteForm, IOpenProductView
    {
        /// <summary>
        /// Assigned only by Initialize and null until then.
        /// </summary>
        private OpenProductPresenter presenter;

        /// <summary>
        /// MEF builds the view through this constructor. It chains to this() so the controls exist
        /// before the presenter is created.
        /// </summary>
        [ImportingConstructor]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public OpenProductView( IApplicationConfiguration applicationConfiguration, IProductSupportConfigurationReader productSupportConfigurationReader, ISelectedProduct selectedProduct )
            : this()
        {
            Initialize( applicationConfiguration, productSupportConfigurationReader, selectedProduct );
        }

        public OpenProductView()
        {
            InitializeComponent();
        }

        public void Initialize( IApplicationConfiguration applicationConfiguration, IProductSupportConfigurationReader productSupportConfigurationReader, ISelectedProduct selectedProduct )
        {
            // Each call creates a new model and presenter, so calling Initialize again replaces
            // the earlier ones.
            presenter = new OpenProductPresenter( this, new OpenProductModel( applicationConfiguration, productSupportConfigurationReader, selectedProduct ) );
        }

        #region IOpenProductView Members

        void IOpenProductView.SetSupportedProductListItems( IEnumerable<SupportedProductListItem> supportedProductListItems )
        {
            // When called from another thread, the same items are sent synchronously to the grid's
            // UI thread, where the else branch then runs.
            if( OpenProductGridView.InvokeRequired )
            {
                this.OpenProductGridView.Invoke( new Action<IEnumerable<SupportedProductListItem>>( ( (IOpenProductView)this ).SetSupportedProductListItems ), supportedProductListItems );
            }
            else
            {
                // Existing rows are cleared first, so each call replaces the list instead of
                // appending to it.
                OpenProductGridView.Rows.Clear();
                var rows = new List<DataGridViewRow>();
                foreach( SupportedProductListItem supportedProductListItem in supportedProductListItems )
                {
                    var newRow = new DataGridViewRow();
                    // CreateCells makes one cell per grid column. The grid has the single
                    // DisplayName column, so Cells[0] always exists.
                    newRow.CreateCells( OpenProductGridView );
                    DataGridViewCell firstCell = newRow.Cells[0];
                    // The item itself is stored as the cell value. The grid shows its ToString,
                    // and the handlers cast it back to the item.
                    firstCell.Value = supportedProductListItem;
                    rows.Add( newRow );
                }
                OpenProductGridView.Rows.AddRange( rows.ToArray() );
            }
        }

        public void Close( bool productForced )
        {
            // true maps to DialogResult.OK and false to DialogResult.Cancel, which is the result a
            // ShowDialog caller receives.
            DialogResult = productForced ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        public void AllowOpenProduct( bool allow )
        {
            MethodInvoker doInvoke = null;
            // Off the UI thread, Invoke runs the lambda there. The lambda calls this method again,
            // which then reaches the Enabled assignment.
            if( InvokeRequired )
            {      
                if( doInvoke == null )
                    doInvoke = () => AllowOpenProduct( allow );

                Invoke( doInvoke );
                return;
            }
            // careSuiteButton2 is the Open button.
            careSuiteButton2.Enabled = allow;
        }

        #endregion

        /// <summary>
        /// Handles loading this form
        /// <param name="sender">object instance</param>
        /// <param name="e">EventArgs instance</param>
        /// </summary>
        private void HandleOpenProductViewLoad( object sender, EventArgs e )
        {
            // Fills the grid through the presenter. This throws if the form was built with the
            // parameterless constructor and Initialize was never called.
            presenter.OnViewLoaded();
        }

        /// <summary>
        /// Handles changed into Filter text box
        /// <param name="sender">object instance</param>
        /// <param name="e">KeyEventArgs instance</param>
        /// </summary>
        private void HandleFilterTextBoxChanged( object sender, KeyEventArgs e )
        {
            // Runs on every KeyUp in the filter box, including keys that do not change the text.
            string filter = FilterProductTextBox.Text;
            DataGridViewRow defaultRow = null;
            foreach( DataGridViewRow dataGridViewRow in OpenProductGridView.Rows )
            {
                // Matching is a case-insensitive substring test done by upper-casing both sides,
                // and an empty filter shows every row. For example, the filter "rm" keeps a row
                // labelled "RM-12 (Alpha)" visible.
                dataGridViewRow.Visible = ( (SupportedProductListItem)dataGridViewRow.Cells[0].Value ).Text.ToUpper().Contains( filter.ToUpper() );
                if( defaultRow == null && dataGridViewRow.Visible )
                {
                    defaultRow = dataGridViewRow;
                    // The first visible row becomes current, so the Open button and Enter act on
                    // the top match.
                    OpenProductGridView.CurrentCell = defaultRow.Cells[0];
                }
            }
        }

        /// <summary>
        /// Handles data grid view row changed
        /// <param name="sender">object instance</param>
        /// <param name="e">DataGridViewCellEventArgs instance</param>
        /// </summary>
        private void HandleProductGridViewRowEnter( object sender, DataGridViewCellEventArgs e )
        {
            // Sends the item in the entered row, found by e.RowIndex, to the presenter, which
            // responds by enabling Open.
            presenter.OnProductsRowSelected( (SupportedProductListItem)OpenProductGridView.Rows[e.RowIndex].Cells[0].Value );
        }

        /// <summary>
        /// Handles Close button click
        /// <param name="sender">object instance</param>
        /// <param name="e">EventArgs instance</param>
        /// </summary>
        private void HandleCloseButtonClick( object sender, EventArgs e )
        {
            presenter.OnCloseButtonClicked();
        }

        /// <summary>
        /// Handles Open Product button click
        /// <param name="sender">object instance</param>
        /// <param name="e">EventArgs instance</param>
        /// </summary>
        private void HandleOpenProductClick( object sender, EventArgs e )
        {
            // With no current row there is nothing to open, so the click is ignored.
            if( OpenProductGridView.CurrentRow == null )
                return;

            var supportedProductListItem = (SupportedProductListItem)OpenProductGridView.CurrentRow.Cells[0].Value;
            presenter.OnOpenProductButtonClicked( supportedProductListItem );
        }

        /// <summary>
        /// Handles Cell double click
        /// <param name="sender">object instance</param>
        /// <param name="e">DataGridViewCellEventArgs instance</param>
        /// </summary>
        private void HandleProductCellDoubleClick( object sender, DataGridViewCellEventArgs e )
        {
            if( e.RowIndex < 0 || e.ColumnIndex < 0 )
                return;
            // Takes the item from the clicked cell. The grid has only column 0, so this is the
            // row's item.
            var supportedProductListItem = (SupportedProductListItem)OpenProductGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            presenter.OnOpenProductButtonClicked( supportedProductListItem );
        }

        /// <summary>
        /// Handles Form key events
        /// <param name="sender">object instance</param>
        /// <param name="e">KeyEventArgs instance</param>
        /// </summary>
        private void HandleKeyDown( object sender, KeyEventArgs e )
        {
            //Esc pressed
            if( e.KeyValue == 27 )
                Close( false );
            //Enter pressed
            if( e.KeyValue == 13 && OpenProductGridView.CurrentRow != null )
            {
                // The form has KeyPreview set, so Enter reaches this handler even while focus is
                // in the filter box. It opens whichever row the filter made current.
                var supportedProductListItem = (SupportedProductListItem)OpenProductGridView.CurrentRow.Cells[0].Value;
                presenter.OnOpenProductButtonClicked( supportedProductListItem );
            }
            //Arrow Down pressed
            if( e.KeyValue == 40 )
                OpenProductGridView.Focus();
        }
    }
}
