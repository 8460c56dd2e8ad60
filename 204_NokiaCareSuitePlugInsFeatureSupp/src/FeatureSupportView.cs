/*
 * Shows features and their implementations in a grid and forwards every user action to a
 * presenter, which then drives the grid back through the view interface. The presenter is built in
 * Initialize, so that call must come before the form loads or closes. Each feature becomes a
 * read-only header row whose caption is painted across all cells. Each implementation becomes a
 * row that holds its list item, which is also kept in a side list for lookups. Checkbox edits are
 * committed at once, copied into the row's item and reported to the presenter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.FeatureHost;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.PlugIns.FeatureSupport.Properties;

namespace Nokia.CareSuite.PlugIns.FeatureSupport
{
	[Export(typeof(IFeatureSupportView))]
	public sealed partial class FeatureSupportView : CareSuiteForm, IFeatureSupportView
	{
		/// <summary>
		/// Indexes of the name, selected-image and force checkbox columns, in the order the grid's
		/// columns are added; the fourth column is never addressed by index here.
		/// </summary>
		const int NameColumnNumber = 0;
		const int SupportedColumnNumber = 1;
		const int ForcedColumnNumber = 2;

        FeatureSupportPresenter presenter;
        /// <summary>
        /// Implementation items in insertion order, without feature header rows; the lookup methods
        /// search this list instead of the grid, and Clear empties it together with the rows.
        /// </summary>
        readonly List<FeatureImplementationListItem> internalItems = new List<FeatureImplementationListItem>();
		
		/// <summary>
		/// Composition supplies the three imports; chaining to the parameterless constructor sets
		/// up the grid and its handlers before the presenter is built.
		/// </summary>
		[ImportingConstructor, EditorBrowsable(EditorBrowsableState.Never)]
		public FeatureSupportView(IFeatureHost featureHost, IFeatureSupportOverrides featureSupportOverrides, IFeatureSupportOverridesWriter featureSupportOverridesWriter)
			: this()
		{
			Initialize(featureHost, featureSupportOverrides, featureSupportOverridesWriter);
		}

        public FeatureSupportView()
		{
            InitializeComponent();
            // Without this, null image cells would draw the column's default placeholder image;
            // with it, an unsupported implementation shows an empty cell.
            supportedColumn.DefaultCellStyle.NullValue = null;
            // Committing on dirty state makes a checkbox click raise CellValueChanged straight
            // away instead of when the cell loses focus.
            featuresGridView.CurrentCellDirtyStateChanged += HandleCurrentCellDirtyStateChanged;
            featuresGridView.CellValueChanged += HandleCellValueChanged;
            featuresGridView.KeyPress += HandleKeyPress;
        }

		public void Initialize(IFeatureHost featureHost, IFeatureSupportOverrides featureSupportOverrides, IFeatureSupportOverridesWriter featureSupportOverridesWriter)
		{
			// This is the only place presenter is assigned, and the handlers and OnClosed
			// dereference it, so a form made with the parameterless constructor needs this call
			// first.
			presenter = new FeatureSupportPresenter(this, new FeatureSupportModel(featureHost, featureSupportOverrides, featureSupportOverridesWriter), new SystemHelper());
		}

		void IFeatureSupportView.Clear()
		{
            // Every view method follows this pattern: when called from another thread it invokes
            // itself synchronously on the grid's thread and does its work only there.
            if (featuresGridView.InvokeRequired)
            {
                featuresGridView.Invoke(new MethodInvoker(((IFeatureSupportView) this).Clear));
            }
            else
            {
                internalItems.Clear();
                featuresGridView.Rows.Clear();
            }
		}

		void IFeatureSupportView.AddListItem(FeatureListItem item)
		{
            if (featuresGridView.InvokeRequired)
            {
                featuresGridView.Invoke(new Action<FeatureListItem>(((IFeatureSupportView) this).AddListItem), item);
            }
            else
            {
                // Feature rows carry only the display name and never enter internalItems, so
                // lookups and value-change handling skip them.
                var row = new FeatureDataGridViewRow(item.FeatureDisplayName);
                row.CreateCells(featuresGridView);
                featuresGridView.Rows.Add(row.UnderlyingRow);
            }
		}

        void IFeatureSupportView.AddListItem(FeatureImplementationListItem item)
        {
            if (featuresGridView.InvokeRequired)
            {
                featuresGridView.Invoke(new Action<FeatureImplementationListItem>(((IFeatureSupportView)this).AddListItem), item);
            }
            else
            {
                var row = new DataGridViewRow<FeatureImplementationListItem>(item);
                row.CreateCells(featuresGridView);
                // The cells are filled before the row joins the grid, so this assignment reports
                // nothing back to the presenter.
                UpdateRow(row, item);
                internalItems.Add(item);
                featuresGridView.Rows.Add(row);
            }
        }

	    FeatureImplementationListItem IFeatureSupportView.GetFeatureImplementationListItem(Predicate<FeatureImplementationListItem> match)
		{
            // Reads the list directly, without marshaling; gives null when nothing matches.
            return internalItems.Find(match);
		}

	    ReadOnlyCollection<FeatureImplementationListItem> IFeatureSupportView.GetFeatureImplementationListItems(Predicate<FeatureImplementationListItem> match)	
		{
            return internalItems.FindAll(match).AsReadOnly();
		}

	    void IFeatureSupportView.UpdateFeatureImplementationListItem(FeatureImplementationListItem item)
		{
            if (featuresGridView.InvokeRequired)
            {
                featuresGridView.Invoke(new Action<FeatureImplementationListItem>(((IFeatureSupportView)this).UpdateFeatureImplementationListItem), item);
            }
            else
            {
                // Rows are matched by reference, so item must be the very instance that was added;
                // First throws InvalidOperationException when no row holds it, for example after
                // Clear.
                var row = featuresGridView.Rows.OfType<DataGridViewRow<FeatureImplementationListItem>>().First(r => ReferenceEquals(r.DataItem, item));
                UpdateRow(row, item);
            }
		}

        void IFeatureSupportView.Close()
        {
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Runs for every way the form closes, including the presenter's own Close request.
            presenter.OnViewClosed();
        }

	    /// <summary>
	    /// Once the row is in the grid, assigning the Force cell raises CellValueChanged, which
	    /// runs HandleCellValueChanged and reports the item to the presenter again.
	    /// </summary>
	    private void UpdateRow(DataGridViewRow row, FeatureImplementationListItem item)
	    {
	        row.Cells[NameColumnNumber].Value = item.Name;
	        row.Cells[SupportedColumnNumber].Value = item.IsSupported ? Resources.success_15 : null;
	        row.Cells[ForcedColumnNumber].Value = item.IsSupportForced;
	        row.Selected = item.IsSelected;
            if (row.Cells[ForcedColumnNumber].IsInEditMode)
            {
                featuresGridView.RefreshEdit(); // this is needed for instant visual update
            }
	    }

	    private void HandleFeatureSupportViewLoad(object sender, EventArgs e)
		{
			presenter.OnViewLoaded();
		}

		private void HandleClearForcedSupportButtonClick(object sender, EventArgs e)
		{
			presenter.OnClearForcedSupportButtonClicked();
		}

		private void HandleOkButtonClick(object sender, EventArgs e)
		{
			presenter.OnOKButtonClicked();
		}

		private void HandleCancelButtonClick(object sender, EventArgs e)
		{
			presenter.OnCancelButtonClicked();
		}

		private void HandleApplyButtonClick(object sender, EventArgs e)
		{
			presenter.OnApplyButtonClicked();
		}

		private void HandleGridViewDataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

        void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only an implementation row can be toggled; a selected feature header row casts to
            // null and the key is ignored.
            var row = (featuresGridView.SelectedRows.Count > 0) ? featuresGridView.SelectedRows[0] as DataGridViewRow<FeatureImplementationListItem> : null;
            if (row == null || e.KeyChar != ' ')
            {
                return;
            }
            // Null or true becomes false and false becomes true, so an unset cell stays unchecked
            // on the first press; the assignment raises CellValueChanged, which updates the item.
            row.Cells[ForcedColumnNumber].Value = (row.Cells[ForcedColumnNumber].Value != null) && !(bool)row.Cells[ForcedColumnNumber].Value;
            e.Handled = true;
        }

        void HandleCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header rows are DataGridViewRow<string>, so the cast yields null and they are
            // skipped like the other columns.
            var row = featuresGridView.Rows[e.RowIndex] as DataGridViewRow<FeatureImplementationListItem>;
            if (e.ColumnIndex != ForcedColumnNumber || row == null)
            {
                return;
            }

            FeatureImplementationListItem item = row.DataItem;
            // A null cell counts as not forced.
            item.IsSupportForced = (row.Cells[ForcedColumnNumber].Value != null) && (bool)row.Cells[ForcedColumnNumber].Value;
            // The row's selection is copied too, so the presenter gets the item as the grid
            // currently shows it.
            item.IsSelected = row.Selected;

            presenter.OnForceCheckBoxChanged(item);
        }

        void HandleCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (featuresGridView.IsCurrentCellDirty)
            {
                featuresGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }             
        }


        /// <summary>
        /// A grid row that carries the object it displays, so handlers can get from a row back to
        /// its item.
        /// </summary>
        sealed class DataGridViewRow<T> : DataGridViewRow
        {
            public DataGridViewRow(T dataItem)
            {
                DataItem = dataItem;
            }

            public T DataItem
            {
                get;
                set;
            }
        }
        
        /// <summary>
        /// Builds a header row in which all cells together paint one bold caption across the full
        /// width.
        /// </summary>
        sealed class FeatureDataGridViewRow
        {
            readonly DataGridViewRow<string> underlyingRow;

            public FeatureDataGridViewRow(string text)
            {
                underlyingRow = new DataGridViewRow<string>(text);
            }

            public DataGridViewRow UnderlyingRow
            {
                get { return underlyingRow; }
            }

            public void CreateCells(DataGridView dataGridView)
            {
                // Rebuilds the cells to match the grid's current column count, making each one
                // read-only so the header cannot be edited.
                underlyingRow.Cells.Clear();
                for (int i = 0; i < dataGridView.ColumnCount; i++)
                {
                    underlyingRow.Cells.Add(new MergedCell());
                    underlyingRow.Cells[i].ReadOnly = true;
                }
            }

            sealed class MergedCell : DataGridViewTextBoxCell
            {
                /// <summary>
                /// Each cell paints its own slice of the shared caption: it erases the base
                /// rendering and draws only the outer borders. It then shifts drawing left by the
                /// widths of the columns before it, so text started at its own X lands at the row's
                /// left edge, clipped to this cell.
                /// </summary>
                protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
                {
                    base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

                    //Clear cell
                    graphics.FillRectangle(Brushes.White, cellBounds);

                    int colIndex = OwningColumn.Index;

                    //Draw cell borders
                    using (var borderPen = new Pen(OwningRow.DataGridView.GridColor))
                    {
                        // Only the outermost cells get side borders, so no inner column lines
                        // appear; every cell draws the bottom line.
                        if (colIndex == 0)
                        {
                            graphics.DrawLine(borderPen, cellBounds.X, cellBounds.Y, cellBounds.X, cellBounds.Bottom);
                        }
                        else if (colIndex == OwningColumn.DataGridView.ColumnCount - 1)
                        {
                            graphics.DrawLine(borderPen, cellBounds.Right - 1, cellBounds.Y, cellBounds.Right - 1, cellBounds.Bottom);
                        }

                        graphics.DrawLine(borderPen, cellBounds.X, cellBounds.Bottom - 1, cellBounds.Right, cellBounds.Bottom - 1);
                    }

                    //Draw row text across all cells of the row
                    {
                        int transitionOffset = 0;
                        // With widths 270, 150 and 60, the cell in column 2 gets an offset of 420
                        // and is shifted left by 421, since columns after the first move one extra
                        // pixel.
                        for (int i = 1; i <= colIndex; ++i)
                        {
                            transitionOffset += DataGridView.Columns[i - 1].Width;
                        }

                        using (var transMat = new System.Drawing.Drawing2D.Matrix())
                        {
                            using (var textFont = new Font("Arial", 10, FontStyle.Bold))
                            {
                                transMat.Translate(-transitionOffset + (colIndex == 0 ? 0 : -1), 0); //Translate to where the group text should start

                                var text = ((DataGridViewRow<string>) OwningRow).DataItem;
                                if (!String.IsNullOrEmpty(text))
                                {
                                    // Strips leading and trailing ampersands and spaces from the
                                    // caption.
                                    text = text.Trim('&', ' ');
                                }
                                
                                graphics.SetClip(cellBounds);
                                graphics.Transform = transMat;
                                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                                graphics.DrawString(text, textFont, Brushes.Black, cellBounds.X, cellBounds.Y);
                                // The hint, clip and transform are restored so later painting on
                                // the same Graphics is not shifted or clipped.
                                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                                graphics.ResetClip();
                                graphics.ResetTransform();
                            }
                        }
                    }
                }
            }
        }
    }
}
