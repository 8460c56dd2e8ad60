namespace Nokia.CareSuite.PlugIns.FeatureSelection
{
    partial class FeatureSelectionView
    {
        private class FeatureControl
        {
            public FeatureControl(System.Windows.Forms.RadioButton buttonItem, System.Windows.Forms.ToolStripMenuItem menuItem)
            {
                ButtonItem = (UI.Controls.FeatureItemButton)buttonItem;
                MenuItem = menuItem;
                Visible = true;
            }

            public UI.Controls.FeatureItemButton ButtonItem { get; private set;}
            public System.Windows.Forms.ToolStripMenuItem MenuItem { get; private set; }
            public bool Visible { get; set; }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeatureSelectionView));
            this.toolsContainer = new System.Windows.Forms.Panel();
            this.moreItemsButtonContainer = new System.Windows.Forms.Panel();
            this.buttonMoreItems = new Nokia.CareSuite.UI.Controls.ImageButton();
            this.contextMenuMoreItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.moreItemsButtonContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolsContainer
            // 
            resources.ApplyResources(this.toolsContainer, "toolsContainer");
            this.toolsContainer.BackColor = System.Drawing.Color.Transparent;
            this.toolsContainer.Name = "toolsContainer";
            // 
            // moreItemsButtonContainer
            // 
            resources.ApplyResources(this.moreItemsButtonContainer, "moreItemsButtonContainer");
            this.moreItemsButtonContainer.BackColor = System.Drawing.Color.Transparent;
            this.moreItemsButtonContainer.Controls.Add(this.buttonMoreItems);
            this.moreItemsButtonContainer.Name = "moreItemsButtonContainer";
            // 
            // buttonMoreItems
            // 
            this.buttonMoreItems.BackColor = System.Drawing.Color.Transparent;
            this.buttonMoreItems.CheckedImage = global::Nokia.CareSuite.PlugIns.FeatureSelection.Properties.Resources.ArrowUp;
            resources.ApplyResources(this.buttonMoreItems, "buttonMoreItems");
            this.buttonMoreItems.FlatAppearance.BorderColor = System.Drawing.Color.Yellow;
            this.buttonMoreItems.FlatAppearance.BorderSize = 0;
            this.buttonMoreItems.ForeColor = System.Drawing.Color.Transparent;
            this.buttonMoreItems.HoverCheckedImage = global::Nokia.CareSuite.PlugIns.FeatureSelection.Properties.Resources.ArrowRollover;
            this.buttonMoreItems.HoverNotCheckedImage = global::Nokia.CareSuite.PlugIns.FeatureSelection.Properties.Resources.ArrowRollover;
            this.buttonMoreItems.Name = "buttonMoreItems";
            this.buttonMoreItems.NotCheckedImage = global::Nokia.CareSuite.PlugIns.FeatureSelection.Properties.Resources.ArrowUp;
            this.buttonMoreItems.UseVisualStyleBackColor = false;
            this.buttonMoreItems.Click += new System.EventHandler(this.OnButtonMoreItemsClick);
            // 
            // contextMenuMoreItems
            // 
            resources.ApplyResources(this.contextMenuMoreItems, "contextMenuMoreItems");
            this.contextMenuMoreItems.Name = "contextMenuMoreItems";
            // 
            // FeatureSelectionView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.toolsContainer);
            this.Controls.Add(this.moreItemsButtonContainer);
            this.Name = "FeatureSelectionView";
            this.moreItemsButtonContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuMoreItems;
        private System.Windows.Forms.Panel toolsContainer;
        private System.Windows.Forms.Panel moreItemsButtonContainer;
        private UI.Controls.ImageButton buttonMoreItems;
    }
}
