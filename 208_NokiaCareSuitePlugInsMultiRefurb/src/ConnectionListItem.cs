/*
 * Holds the display state of one connected device row in the multi-refurbish view. It keeps the
 * connection, product text and status entry passed in, plus values derived from optional product
 * information. Every constructor ends in the six-argument one, which validates its inputs and then
 * calls SetProductInfo to fill the software text, color, package list, selection and start-button
 * flag. Every property has a private setter, so nothing in the shown code changes an item after it
 * is built.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.Primitives;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    internal class ConnectionListItem
    {
        #region Constructors

        /// <summary>
        /// Used before product information is available: no product info and feature unsupported,
        /// so the start button ends disabled while the refresh button stays enabled.
        /// </summary>
        public ConnectionListItem(IConnection connection, string productInfo, StatusEntry status)
            : this(connection, productInfo, status, null, false)
        {
        }

        public ConnectionListItem(IConnection connection, string productInfo, StatusEntry status, IProductInfo productInformation, bool featureSupported)
            : this(connection, productInfo, status, productInformation, featureSupported, true)
        {
        }

        /// <summary>
        /// Only connection and productInfo are null-checked. Status is stored as given, and a null
        /// productInformation is turned into empty defaults by SetProductInfo.
        /// </summary>
        public ConnectionListItem(
            IConnection connection, string productInfo, StatusEntry status, IProductInfo productInformation, bool featureSupported, bool refreshButtonEnabled)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (productInfo == null)
            {
                throw new ArgumentNullException("productInfo");
            }

            Connection = connection;
            ProductInfo = productInfo;
            Status = status;

            RefreshButtonEnabled = refreshButtonEnabled;
            SetProductInfo(productInformation, featureSupported);
        }

        #endregion

        #region Public Properties

        public IConnection Connection
        {
            get;
            private set;
        }

        public string ConnectionName
        {
            get
            {
                return Connection.ConnectionName;
            }
        }

        public string ProductInfo
        {
            get;
            private set;
        }

        public string ProductCode
        {
            get;
            private set;
        }

        public string CurrentSoftwareInfo
        {
            get;
            private set;
        }

        public string CurrentSoftwareVersion
        {
            get;
            private set;
        }

        public Color CurrentSoftwareColor
        {
            get;
            private set;
        }

        public ReadOnlyCollection<DataPackageDescription> NewSoftwareInfo
        {
            get;
            private set;
        }

        public DataPackageDescription SelectedSoftwareInfo
        {
            get;
            private set;
        }

        public StatusEntry Status
        {
            get;
            private set;
        }

        public bool StartButtonEnabled
        {
            get;
            private set;
        }

        public bool RefreshButtonEnabled
        {
            get;
            private set;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only UpToDate gives green. Every other status gives red, including NotAvailable and
        /// Error. Items without product info get black instead, set in SetProductInfo.
        /// </summary>
        private static Color GetSoftwareInfoColor(SoftwareStatus softwareStatus)
        {
            return softwareStatus == SoftwareStatus.UpToDate ? Color.Green : Color.Red;
        }

        /// <summary>
        /// NotUpgradeable and Error share one message, and any status not listed here yields an
        /// empty string.
        /// </summary>
        private static string GetSoftwareInfo(SoftwareStatus softwareStatus)
        {
            string softwareInfo = string.Empty;

            switch (softwareStatus)
            {
                case SoftwareStatus.UpToDate:
                    softwareInfo = Properties.Resources.SoftwareInfoUpToDate;
                    break;
                case SoftwareStatus.OutOfDate:
                    softwareInfo = Properties.Resources.SoftwareInfoOutOfDate;
                    break;
                case SoftwareStatus.NotAvailable:
                    softwareInfo = Properties.Resources.SoftwareInfoNotAvailable;
                    break;
                case SoftwareStatus.NotApplicable:
                    softwareInfo = Properties.Resources.SoftwareInfoNotApplicable;
                    break;
                case SoftwareStatus.NotUpgradeable:
                case SoftwareStatus.Error:
                    softwareInfo = Properties.Resources.SoftwareInfoNotUpgradeable;
                    break;
            }

            return softwareInfo;
        }

        /// <summary>
        /// Flashing needs at least one available package and a status of UpToDate or OutOfDate. For
        /// example, OutOfDate with two packages gives true, while NotAvailable, or an empty list
        /// with any status, gives false.
        /// </summary>
        private static bool EnableFlashing(ReadOnlyCollection<DataPackageDescription> availableSoftwareVersions, SoftwareStatus status)
        {
            return availableSoftwareVersions.Count > 0 && (status == SoftwareStatus.UpToDate || status == SoftwareStatus.OutOfDate);
        }

        /// <summary>
        /// The null branch gives an empty read-only package list and empty strings rather than
        /// nulls, so readers of the item can use them directly. SelectedSoftwareInfo is the only
        /// property left null.
        /// </summary>
        private void SetProductInfo(IProductInfo info, bool featureSupported)
        {
            if (info != null)
            {
                ProductCode = info.ProductCode;
                NewSoftwareInfo = info.AvailableSoftwareVersions;
                CurrentSoftwareInfo = GetSoftwareInfo(info.Status);
                CurrentSoftwareVersion = info.SoftwareVersion;
                CurrentSoftwareColor = GetSoftwareInfoColor(info.Status);
                // featureSupported is checked first, so an unsupported feature disables the start
                // button whatever the packages and status are.
                StartButtonEnabled = featureSupported && EnableFlashing(info.AvailableSoftwareVersions, info.Status);
                // Preselects the first available package, or null when there are none. Count is
                // read on AvailableSoftwareVersions both here and in EnableFlashing, so that list
                // must not be null whenever info is given.
                SelectedSoftwareInfo = info.AvailableSoftwareVersions.Count > 0 ? info.AvailableSoftwareVersions[0] : null;
            }
            else
            {
                ProductCode = string.Empty;
                NewSoftwareInfo = new System.Collections.Generic.List<DataPackageDescription>().AsReadOnly();
                CurrentSoftwareInfo = string.Empty;
                CurrentSoftwareVersion = string.Empty;
                CurrentSoftwareColor = Color.Black;
                StartButtonEnabled = false;
                SelectedSoftwareInfo = null;
            }
        }

        #endregion
    }
}
