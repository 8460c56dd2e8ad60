/*
 * Hosts the keyboard test plug-in, with a read-only grid that shows each key's name and its states
 * text, and a model built from the device endpoint that drives the test. The view hands itself to
 * the KeyInfoCollection exposed as PressedKeys and to the model, and implements IPressedKeysView
 * so rows can be added, updated, counted and cleared. Every grid access goes through
 * Utilities.InvokeIfNeeded, and the row and selection methods do nothing until the window handle
 * exists. Activation and deactivation are forwarded to the model.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.Generic;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.Draco.Connectivity;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.DracoKeyboardTest.Controls
{
    [ExcludeFromCodeCoverage]
    [PlugIn]
    [Feature("Keyboard Test", typeof(Properties.Resources), "Feature_DisplayName", "Feature_Icon")]
    public sealed partial class DracoKeyboardTestView : PlugInArea, IDracoKeyboardTestView, IPressedKeysView, IActivatable
    {
        private readonly DracoKeyboardTestModel model;

        private readonly IKeyInfoCollection pressedKeys;

        public DracoKeyboardTestView(IDeviceEndpoint<IDracoConnection> draco)
        {
            // Checked before anything is built, so a null endpoint never reaches the model.
            if (draco == null) throw new ArgumentNullException("draco");
            InitializeComponent();
            // Created after InitializeComponent, so the grid the view manages already exists when
            // the collection receives the view.
            pressedKeys = new KeyInfoCollection(this);
            // Replaces the designer's literal "Keyboard Test" with the resource display name.
            PlugInName = Properties.Resources.Feature_DisplayName;
            // Built last, once PressedKeys is in place, because the model is given this fully
            // set-up view.
            model = new DracoKeyboardTestModel(draco, this);
        }

        public bool OverviewWarningVisible
        {
            get
            {
                // The overview control is read on the UI thread, and the value is returned to the
                // caller's thread.
                return Utilities.InvokeIfNeeded(this, () => plugInOverview.WarningVisible);
            }
            set
            {
                Utilities.InvokeIfNeeded(this, () => plugInOverview.WarningVisible = value);
            }
        }

        public IKeyInfoCollection PressedKeys
        {
            get
            {
                return Utilities.InvokeIfNeeded(this, () => pressedKeys);
            }
        }

        int IPressedKeysView.Count
        {
            get
            {
                // Counts grid rows, not collection items, and unlike the row methods it does not
                // check for a handle.
                return Utilities.InvokeIfNeeded(this, () => this.dataGridViewPressedKeys.Rows.Count);
            }
        }

        public void AdjustPressedKeys()
        {
            // Without a handle there are no laid-out cells to measure, so the call is dropped.
            if (this.IsHandleCreated == false)
            {
                return;
            }

            Utilities.InvokeIfNeeded(this, () =>
                {
                    var column = this.dataGridViewPressedKeys.Columns[this.KeyName.Name];
                    if (column != null)
                    {
                        // Preferred width over all cells, header included. Setting it as
                        // MinimumWidth too stops the Fill layout (FillWeight 25) from squeezing
                        // names narrower than their text.
                        var newWidth = column.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
                        column.MinimumWidth = newWidth;
                        column.Width = newWidth;
                    }
                });
        }

        public void ScrollToSelectedPressedKey()
        {
            if (this.IsHandleCreated == false)
            {
                return;
            }

            Utilities.InvokeIfNeeded(this, () =>
                {
                    // The grid's vertical scrollbar is found among its child controls. The grid is
                    // scrolled only when that bar is visible, meaning not all rows fit.
                    this.dataGridViewPressedKeys.Controls.ExecuteForEach(
                        controlObject =>
                            {
                                var scrollbar = controlObject as VScrollBar;
                                if (scrollbar == null)
                                {
                                    return;
                                }

                                if (scrollbar.Visible)
                                {
                                    // Uses the first selected row, normally the one
                                    // SelectPressedKey just chose, and brings it to the top of the
                                    // view.
                                    DataGridViewRow selectedRow = this.dataGridViewPressedKeys.SelectedRows[0];
                                    this.dataGridViewPressedKeys.FirstDisplayedScrollingRowIndex = selectedRow.Index;
                                }
                            });
                });
        }

        public void SelectPressedKey(KeyInfo keyInfo)
        {
            if (this.IsHandleCreated == false)
            {
                return;
            }

            Utilities.InvokeIfNeeded(this, () =>
            {
                // Cleared first so that, when no row matches, nothing stays selected.
                this.dataGridViewPressedKeys.ClearSelection();

                var result = (DataGridViewRow)this.dataGridViewPressedKeys.Rows.Find(
                    o =>
                        {
                            var row = o as DataGridViewRow;
                            if (row == null)
                            {
                                return false;
                            }

                            // Matches on the Name cell text with a case-sensitive ordinal
                            // comparison, so key names must match exactly.
                            var key = row.Cells[this.KeyName.Name].Value.ToString();
                            return string.Equals(keyInfo.Name, key);
                        });

                if (result != null)
                {
                    result.Selected = true;
                }
            });
        }

        void IPressedKeysView.Add(KeyInfo item)
        {
            if (this.IsHandleCreated == false)
            {
                return;
            }

            Utilities.InvokeIfNeeded(this, () =>
                {
                    var row = new DataGridViewRow();
                    // The grid acts as the cell template; the values go in column order, Name then
                    // States.
                    row.CreateCells(
                        dataGridViewPressedKeys,
                        item.Name,
                        item.States.GetString());

                    this.dataGridViewPressedKeys.Rows.Add(row);
                });
        }

        void IPressedKeysView.Clear()
        {
            if (this.IsHandleCreated == false)
            {
                return;
            }

            Utilities.InvokeIfNeeded(this, () => this.dataGridViewPressedKeys.Rows.Clear());
        }

        void IPressedKeysView.Update(KeyInfo keyInfo)
        {
            if (this.IsHandleCreated == false)
            {
                return;
            }

            // Placed after the handle check, so before the handle exists even a null keyInfo
            // returns without error.
            if (keyInfo == null) throw new ArgumentNullException("keyInfo");
            Utilities.InvokeIfNeeded(this, () =>
                {
                    var result = (DataGridViewRow)this.dataGridViewPressedKeys.Rows.Find(o =>
                        {
                            var row = o as DataGridViewRow;
                            if (row == null)
                            {
                                return false;
                            }

                            var key = row.Cells[this.KeyName.Name].Value.ToString();
                            return string.Equals(keyInfo.Name, key);
                        });

                    if (result != null)
                    {
                        // Only the States cell changes; if no row has this name, Add is used
                        // instead, so the key is added or updated by name.
                        result.Cells[this.KeyStatus.Name].Value = keyInfo.States.GetString();
                    }
                    else
                    {
                        ((IPressedKeysView)this).Add(keyInfo);
                    }
                });
        }

        void IActivatable.Activate()
        {
            Utilities.InvokeIfNeeded(this, () =>
            {
                // The model is activated on the UI thread.
                this.model.Activate();
            });
        }

        void IActivatable.Deactivate()
        {
            Utilities.InvokeIfNeeded(this, () =>
            {
                this.model.Deactivate();
            });
        }

        private void OnPressedKeysClear(object sender, EventArgs e)
        {
            // The Clear button clears through the PressedKeys collection, not the grid.
            this.PressedKeys.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, then lets the base class dispose the
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
