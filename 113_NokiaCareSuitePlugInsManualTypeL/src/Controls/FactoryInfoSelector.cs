/*
 * Two linked drop-down lists for picking a factory and one of its source factories, from a
 * dictionary that maps each factory to its sources. Picking a factory rebinds the second list.
 * Each settled selection raises FactorySelectionChanged with both factories, the 1-based position
 * of the pair among all pairs, and the total number of pairs. SetFactories must run first, since
 * the index and count math reads the stored dictionary. Public members called off the UI thread
 * rerun themselves through Invoke, and the previous/next methods walk the flattened pairs across
 * factory boundaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint.Controls
{
    internal class FactoryInfoSelector : UserControl, IFactoryInfoSelector
    {
        /// <summary>
        /// Key order sets both the factory list order and the numbering in CurrentLabelIndex, which
        /// relies on Keys enumerating in the same order each time.
        /// </summary>
        private System.Collections.Generic.IDictionary<FactoryInfo, System.Collections.Generic.ICollection<FactoryInfo>> uiFactories;
        /// <summary>
        /// Sum of the sizes of all source collections, recomputed by SetFactories and reported as
        /// the total.
        /// </summary>
        private int typeLabelCount;
        /// <summary>
        /// True only while SelectPreviousFactory steps back to an earlier factory.
        /// BindSourceFactories, reached synchronously from that index change, then selects the
        /// factory's last source instead of its first.
        /// </summary>
        private bool selectLastSourceFactory;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox FactoryComboBox;
        private System.Windows.Forms.ComboBox SourceFactoryComboBox;
        private System.Windows.Forms.Label FactoryLabel;
        private System.Windows.Forms.Label SourceFactoryLabel;

        public FactoryInfoSelector()
        {
            InitializeComponent();
        }

        public event EventHandler<FactorySelectionChangedEventArgs> FactorySelectionChanged;

        /// <summary>
        /// Off the UI thread, the getter re-enters itself through Invoke; it yields null when
        /// nothing is selected.
        /// </summary>
        public FactoryInfo SelectedFactory
        {
            get
            {
                PropertyInvoker<FactoryInfo> getter = null;
                if (this.InvokeRequired)
                {
                    if (getter == null)
                    {
                        getter = () => SelectedFactory;
                    }
                    return (FactoryInfo)Invoke(getter);
                }
                return FactoryComboBox.SelectedItem as FactoryInfo;
            }
        }

        public FactoryInfo SelectedSourceFactory
        {
            get
            {
                PropertyInvoker<FactoryInfo> getter = null;
                if (this.InvokeRequired)
                {
                    if (getter == null)
                    {
                        getter = () => SelectedSourceFactory;
                    }
                    return (FactoryInfo)Invoke(getter);
                }
                else
                {
                    return SourceFactoryComboBox.SelectedItem as FactoryInfo;
                }
            }
        }

        /// <summary>
        /// The 1-based position of the selected pair is the source counts of every factory before
        /// the selected one, plus the source index, plus one. With factories A (3 sources) and B
        /// (2), selecting B's second source gives 3 + 1 + 1 = 5 of 5.
        /// </summary>
        private int CurrentLabelIndex
        {
            get
            {
                int factoryIndex = this.FactoryComboBox.SelectedIndex;
                int selectedIndex = this.SourceFactoryComboBox.SelectedIndex;
                int visitedFactories = 0;
                int labelsBefore = 0;
                if (visitedFactories < factoryIndex)
                {
                    using (System.Collections.Generic.IEnumerator<FactoryInfo> enumerator = this.uiFactories.Keys.GetEnumerator())
                    {
                        while (enumerator.MoveNext() && visitedFactories < factoryIndex)
                        {
                            labelsBefore += this.uiFactories[enumerator.Current].Count;
                            visitedFactories++;
                        }
                    }
                }
                return labelsBefore + selectedIndex + 1;
            }
        }

        /// <summary>
        /// The factory handler is removed while the data source and first selection are set, so
        /// binding does not trigger it midway; it is then restored and run once by hand. factories
        /// needs at least one key, because selecting index 0 of an empty list throws.
        /// </summary>
        public void SetFactories(System.Collections.Generic.IDictionary<FactoryInfo, System.Collections.Generic.ICollection<FactoryInfo>> factories)
        {
            if (this.InvokeRequired)
            {
                System.Windows.Forms.MethodInvoker method = delegate { this.SetFactories(factories); };
                this.Invoke(method);
            }
            else
            {
                this.FactoryComboBox.SelectedIndexChanged -= new System.EventHandler(this.HandleFactorySelectedIndexChanged);
                this.uiFactories = factories;
                this.CountTypeLabels();
                this.FactoryComboBox.DataSource = new System.Collections.Generic.List<FactoryInfo>(factories.Keys);
                this.FactoryComboBox.DisplayMember = "DisplayFormat";
                this.FactoryComboBox.ValueMember = "FactoryId";
                this.FactoryComboBox.SelectedIndex = 0;
                this.FactoryComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleFactorySelectedIndexChanged);
                this.HandleFactorySelectedIndexChanged(this, System.EventArgs.Empty);
            }
        }

        public void SelectPreviousFactory()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(this.SelectPreviousFactory));
            }
            else
            {
                // At the first source of a factory, this steps to the previous factory's last
                // source; at the very first pair nothing changes.
                bool isFirstFactory = this.FactoryComboBox.SelectedIndex == 0;
                if (this.SourceFactoryComboBox.SelectedIndex == 0)
                {
                    if (!isFirstFactory)
                    {
                        this.selectLastSourceFactory = true;
                        this.FactoryComboBox.SelectedIndex--;
                        this.selectLastSourceFactory = false;
                    }
                    return;
                }
                this.SourceFactoryComboBox.SelectedIndex--;
            }
        }

        public void SelectNextFactory()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(this.SelectNextFactory));
            }
            else
            {
                // At a factory's last source, this moves to the next factory, which rebinds and
                // lands on its first source; at the last pair nothing changes.
                bool isLastFactory = this.FactoryComboBox.SelectedIndex == this.FactoryComboBox.Items.Count - 1;
                if (this.SourceFactoryComboBox.SelectedIndex == this.SourceFactoryComboBox.Items.Count - 1)
                {
                    if (!isLastFactory)
                    {
                        this.FactoryComboBox.SelectedIndex++;
                    }
                    return;
                }
                this.SourceFactoryComboBox.SelectedIndex++;
            }
        }

        private void CountTypeLabels()
        {
            this.typeLabelCount = 0;
            using (System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<FactoryInfo, System.Collections.Generic.ICollection<FactoryInfo>>> enumerator = this.uiFactories.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    System.Collections.Generic.KeyValuePair<FactoryInfo, System.Collections.Generic.ICollection<FactoryInfo>> current = enumerator.Current;
                    this.typeLabelCount += current.Value.Count;
                }
            }
        }

        private void OnFactorySelectionChanged(FactoryInfo factory, FactoryInfo sourceFactory, int factoryIndex, int totalFactories)
        {
            EventHandler<FactorySelectionChangedEventArgs> eventHandler = this.FactorySelectionChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new FactorySelectionChangedEventArgs(factory, sourceFactory, factoryIndex, totalFactories));
            }
        }

        /// <summary>
        /// The guard makes this a no-op before SetFactories, when the list has no item and
        /// uiFactories is unset.
        /// </summary>
        private void HandleFactorySelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.FactoryComboBox.SelectedItem != null)
            {
                FactoryInfo selectedFactory = this.FactoryComboBox.SelectedItem as FactoryInfo;
                this.BindSourceFactories(selectedFactory);
            }
        }

        private void HandleSourceFactorySelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Raises the event only when both lists hold a selection.
            if (this.FactoryComboBox.SelectedItem != null && this.SourceFactoryComboBox.SelectedItem != null)
            {
                FactoryInfo selectedFactory = this.FactoryComboBox.SelectedItem as FactoryInfo;
                FactoryInfo selectedSourceFactory = this.SourceFactoryComboBox.SelectedItem as FactoryInfo;
                this.OnFactorySelectionChanged(selectedFactory, selectedSourceFactory, this.CurrentLabelIndex, this.typeLabelCount);
            }
        }

        /// <summary>
        /// The handler is detached while the new source list is bound and selected, then reattached
        /// and run once, so a factory change raises one FactorySelectionChanged. Each source
        /// collection should be non-empty, since selecting index 0 of an empty list throws.
        /// </summary>
        private void BindSourceFactories(FactoryInfo factory)
        {
            this.SourceFactoryComboBox.SelectedIndexChanged -= new System.EventHandler(this.HandleSourceFactorySelectedIndexChanged);
            System.Collections.Generic.IEnumerable<FactoryInfo> collection = this.uiFactories[factory];
            this.SourceFactoryComboBox.DataSource = new System.Collections.Generic.List<FactoryInfo>(collection);
            this.SourceFactoryComboBox.DisplayMember = "DisplayFormat";
            this.SourceFactoryComboBox.ValueMember = "FactoryId";
            if (this.selectLastSourceFactory)
            {
                this.SourceFactoryComboBox.SelectedIndex = this.SourceFactoryComboBox.Items.Count - 1;
            }
            else
            {
                this.SourceFactoryComboBox.SelectedIndex = 0;
            }
            this.SourceFactoryComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleSourceFactorySelectedIndexChanged);
            this.HandleSourceFactorySelectedIndexChanged(this, System.EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both SelectedIndexChanged handlers are wired here, which is why SetFactories and
        /// BindSourceFactories detach them before rebinding.
        /// </summary>
        private void InitializeComponent()
        {
            this.FactoryComboBox = new System.Windows.Forms.ComboBox();
            this.SourceFactoryComboBox = new System.Windows.Forms.ComboBox();
            this.FactoryLabel = new System.Windows.Forms.Label();
            this.SourceFactoryLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.FactoryComboBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.FactoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FactoryComboBox.FormattingEnabled = true;
            this.FactoryComboBox.Location = new System.Drawing.Point(97, 5);
            this.FactoryComboBox.Margin = new System.Windows.Forms.Padding(5);
            this.FactoryComboBox.Name = "FactoryComboBox";
            this.FactoryComboBox.Size = new System.Drawing.Size(173, 21);
            this.FactoryComboBox.TabIndex = 2;
            this.FactoryComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleFactorySelectedIndexChanged);
            this.SourceFactoryComboBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.SourceFactoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SourceFactoryComboBox.FormattingEnabled = true;
            this.SourceFactoryComboBox.Location = new System.Drawing.Point(97, 36);
            this.SourceFactoryComboBox.Margin = new System.Windows.Forms.Padding(5);
            this.SourceFactoryComboBox.Name = "SourceFactoryComboBox";
            this.SourceFactoryComboBox.Size = new System.Drawing.Size(173, 21);
            this.SourceFactoryComboBox.TabIndex = 4;
            this.SourceFactoryComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleSourceFactorySelectedIndexChanged);
            this.FactoryLabel.AutoSize = true;
            this.FactoryLabel.Location = new System.Drawing.Point(5, 8);
            this.FactoryLabel.Margin = new System.Windows.Forms.Padding(5);
            this.FactoryLabel.Name = "FactoryLabel";
            this.FactoryLabel.Size = new System.Drawing.Size(45, 13);
            this.FactoryLabel.TabIndex = 1;
            this.FactoryLabel.Text = "Factory:";
            this.SourceFactoryLabel.AutoSize = true;
            this.SourceFactoryLabel.Location = new System.Drawing.Point(5, 39);
            this.SourceFactoryLabel.Margin = new System.Windows.Forms.Padding(5);
            this.SourceFactoryLabel.Name = "SourceFactoryLabel";
            this.SourceFactoryLabel.Size = new System.Drawing.Size(82, 13);
            this.SourceFactoryLabel.TabIndex = 3;
            this.SourceFactoryLabel.Text = "Source Factory:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            base.Controls.Add(this.FactoryComboBox);
            base.Controls.Add(this.FactoryLabel);
            base.Controls.Add(this.SourceFactoryComboBox);
            base.Controls.Add(this.SourceFactoryLabel);
            base.Name = "FactoryInfoSelector";
            base.Size = new System.Drawing.Size(275, 63);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
