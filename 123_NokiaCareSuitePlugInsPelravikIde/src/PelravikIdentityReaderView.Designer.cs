using Nokia.CareSuite.UI.Controls;

namespace Nokia.CareSuite.PlugIns.PelravikIdentityReader
{
    partial class PelravikIdentityReaderView    {
        System.ComponentModel.IContainer components = null;
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview1;
        System.Windows.Forms.Panel panelIdentityReader;
        private System.Windows.Forms.Label labelPsn;
        private System.Windows.Forms.Label labelImei;
        private System.Windows.Forms.Label labelHwId;
        private CareSuiteButton buttonSave;
        private CareSuiteButton buttonRead;
        private System.Windows.Forms.Label labelImeiResult;
        private System.Windows.Forms.Label labelHwIdResult;
        private System.Windows.Forms.Label labelPsnResult;
        private CareSuiteButton buttonPath;
        private System.Windows.Forms.TextBox textBoxPath;
        private System.Windows.Forms.Label labelPath;
    }
}
