/*
 * Bundles the data package chosen for refurbishing with the main and advanced UI controls and the
 * options set during the run: the two agreements, which only this assembly can set, and the public
 * DisableLpMapping flag.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.WezenRefurbish.FiRe;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish.RefurbishDialog
{
    internal sealed class RefurbishParameters
    {
        public RefurbishParameters(DataPackageInfo dataPackage, Control mainView, Control advanceView)
        {
            // Only the data package is required; either view may be null and is stored as given.
            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }

            DataPackage = dataPackage;
            MainView = mainView;
            AdvancedView = advanceView;
        }

        public Control AdvancedView { get; private set; }

        public DataPackageInfo DataPackage { get; private set; }

        public FiReDataProcessingAgreement DataProcessingAgreement { get; internal set; }

        public FiReDataSubmissionAgreement DataSubmissionAgreement { get; internal set; }

        public bool DisableLpMapping { get; set; }

        public Control MainView { get; private set; }
    }
}
