/*
 * Windows Forms control registered as the "Product Info" feature plug-in; it passes the form host,
 * preferences, scheduler and a DeltaIsiProductInformationState, built from the Delta ISI, Braretix
 * ISI, display policy and software status, to ProductInfoViewBase, and adds only designer setup
 * and disposal of its own components.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Generic;
using Nokia.CareSuite.PlugIns.FormHost;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.PlugIns.ProductInfoPrimitives;
using Nokia.CareSuite.PlugIns.ProductSoftwareStatus;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Preferences;
using Nokia.RD.PlugIn.Attributes;
using Nokia.Delta.Connectivity;
using sp = Nokia.CareSuite.PlugIns.DeltaProductInfo.Properties.Resources;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;

namespace Nokia.CareSuite.PlugIns.DeltaProductInfo
{
    /// <summary>
    /// This is the user control part of product info view
    /// </summary>
    [PlugIn]
    [Nokia.CareSuite.PlugIns.Feature("Product Info", typeof(sp), "Feature_DisplayName", "Feature_Icon")]
    public class DeltaProductInfoView : ProductInfoViewBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DeltaProductInfoView with the specified Delta ISI.
        /// </summary>
        [CLSCompliant(false)]
        public DeltaProductInfoView(IDeltaIsi deltaIsi, IBraretixIsi braretixIsi, IFormHost formHost,
                                    IDisplayPolicy displayPolicy, IProductSoftwareStatus productSoftwareStatus,
                                    IPreferences preferences, IDeviceOperationScheduler deviceOperationScheduler)
            : base(formHost, preferences ,new DeltaIsiProductInformationState(deltaIsi, braretixIsi, displayPolicy,
                                                                             productSoftwareStatus), deviceOperationScheduler)
        {
            // Runs after the base constructor, so the information state already exists when the
            // designer container is created.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null until InitializeComponent runs, and it is disposed only on an
            // explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called in every case, so the base view can release its own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
