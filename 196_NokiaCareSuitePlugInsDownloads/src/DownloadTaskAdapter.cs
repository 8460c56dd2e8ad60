/*
 * Wraps a download task as a row for the downloads list and turns its type, state and progress
 * into display text. The constructor works out TaskDetails and ProductType once, from the task's
 * concrete type and its UserState, so those two are a snapshot. DisplayName, ProgressMessage,
 * ProgressPercentage and ProgressBarState read the task again on every get. The presenter builds a
 * new adapter for each start, progress and completion event, and uses ProductType to pick the
 * folder to open. All text comes from resource strings formatted with the current culture.
 */
using System;
using System.Globalization;
using System.Text;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.DataPackages.DownloadManager.Tasks;
using Nokia.CareSuite.PlugIns.Downloads.Properties;
using Nokia.CareSuite.UI.Controls;
using Nokia.FiRe.Repository;

namespace Nokia.CareSuite.PlugIns.Downloads
{
    internal sealed class DownloadTaskAdapter
    {
        /// <summary>
        /// Task must be assigned before UpdateTaskDetailsAndProductType runs, because that method
        /// switches on Task.Type; a null task throws a NullReferenceException there.
        /// </summary>
        public DownloadTaskAdapter(DownloadTask task)
        {
            this.Task = task;

            UpdateTaskDetailsAndProductType();
        }

        /// <summary>
        /// Stays null when a branch sets no product type, as in the default branch or a Variant4
        /// task without DataPackageInfo. When it is null or empty, the presenter opens the plain
        /// download directory.
        /// </summary>
        public string ProductType
        {
            get;
            private set;
        }

        /// <summary>
        /// The Unique Id of the download
        /// </summary>
        public object Id
        {
            get
            {
                return this.Task.Id;
            }
        }

        /// <summary>
        /// Status showed on the UI
        /// </summary>
        public string DisplayName
        {
            get
            {
                // VariantPackage and Variant4 share one display name. Any type not listed falls
                // back to the enum member's name.
                switch (this.Task.Type)
                {
                    case DownloadTaskType.VariantPackage: return Resources.DownloadTaskAdapter_DisplayName_VariantPackage;
                    case DownloadTaskType.File4Batch: return Resources.DownloadTaskAdapter_DisplayName_File4Batch;
                    case DownloadTaskType.File5Batch: return Resources.DownloadTaskAdapter_DisplayName_File5Batch;
                    case DownloadTaskType.Variant4: return Resources.DownloadTaskAdapter_DisplayName_VariantPackage;
                    case DownloadTaskType.ServiceFilePackage: return Resources.DownloadTaskAdapter_DisplayName_ServiceFilePackage;
                    default: return Task.Type.ToString();
                }
            }
        }

        /// <summary>
        /// Display the status info of the download
        /// </summary>
        public string TaskDetails
        {
            // Set only in the constructor, so it keeps the values the task had when this adapter
            // was built.
            get;
            private set;
        }
        
        /// <summary>
        /// Displays the download status of the progress bar according to the
        /// download task state.
        /// </summary>
        public string ProgressMessage
        {
            get
            {
                var taskState = this.Task.State;
                switch (taskState)
                {
                    case DownloadTaskState.NotStarted:
                        return Resources.DownloadTaskAdapter_ProgressMessage_NotStarted;
                    case DownloadTaskState.InProgress:
                        // Received bytes, total bytes (both wrapped in DataLength) and the
                        // percentage become format arguments 0, 1 and 2 of the resource format.
                        return string.Format(
                            CultureInfo.CurrentCulture,
                            Resources.DownloadTaskAdapter_ProgressMessage_InProgressStringFormat,
                            new DataLength(this.Task.BytesReceived),
                            new DataLength(this.Task.TotalBytesToReceive),
                            this.Task.ProgressPercentage);
                    case DownloadTaskState.Completed:
                        // Completed covers both success and failure. A non-null Error marks a
                        // failure, and its message goes into the text.
                        if (this.Task.Error != null)
                        {
                            return string.Format(
                               CultureInfo.CurrentCulture,
                               Resources.DownloadTaskAdapter_ProgressMessage_Failed,
                               this.Task.Error.Message);
                        }
                        else
                        {
                            return Resources.DownloadTaskAdapter_ProgressMessage_Completed;
                        }
                    case DownloadTaskState.Canceled:
                        return Resources.DownloadTaskAdapter_ProgressMessage_Canceled;
                    // Any state not listed above gets the not-available text.
                    default:
                        return Resources.DownloadTaskAdapter_ProgressMessage_NotAvailable;
                }
            }
        }

        /// <summary>
        /// Progress updates to the actual progress bar.
        /// </summary>
        public int ProgressPercentage
        {
            get { return this.Task.ProgressPercentage; }
        }

        /// <summary>
        /// Displays the progress bar status. see ProgressBarState enum for more details.
        /// </summary>
        public ProgressBarState ProgressBarState
        {
            get
            {
                // Canceled tasks and completions with an error show as faulted. NotStarted,
                // InProgress and any other state stay normal.
                switch (this.Task.State)
                {
                    case DownloadTaskState.Completed:
                        return (this.Task.Error != null) ? ProgressBarState.Faulted : ProgressBarState.Completed;
                    case DownloadTaskState.Canceled:
                        return ProgressBarState.Faulted;
                    default:
                        return ProgressBarState.Normal;
                }
            }
        }

        /// <summary>
        /// The wrapped task, which the presenter reads to cancel the download, check its state and
        /// find its directory.
        /// </summary>
        internal DownloadTask Task { get; private set; }

        /// <summary>
        /// Fills TaskDetails for every task type, and ProductType for the types that carry one,
        /// choosing the branch by Task.Type.
        /// </summary>
        private void UpdateTaskDetailsAndProductType()
        {
            // Unknown strings used as parameters for string.format are hard coded, they are
            // only used in case the data package information is unavailable.
            switch (this.Task.Type)
            {
                case DownloadTaskType.ServiceFilePackage:
                    // The cast relies on Type matching the concrete task class; a mismatch throws
                    // an InvalidCastException.
                    var serviceFilePackageTask = (ServiceFilePackageDownloadTask)this.Task;
                    TaskDetails = string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.DownloadTaskAdapter_TaskDetails_ServiceFilePackageStringFormat,
                        serviceFilePackageTask.ProductType);

                    this.ProductType = serviceFilePackageTask.ProductType;
                    break;
                case DownloadTaskType.VariantPackage:
                    var variantPackageTask = (VariantPackageDownloadTask)this.Task;
                    // Passes five arguments into the variant package format, including the
                    // firmware and content download flags.
                    TaskDetails = string.Format(CultureInfo.CurrentCulture,
                    Resources.DownloadTaskAdapter_TaskDetails_VariantPackageStringFormat,
                    variantPackageTask.ProductType,
                    variantPackageTask.ProductCode,
                    variantPackageTask.SoftwareVersion,
                    variantPackageTask.DownloadFirmwareFiles,
                    variantPackageTask.DownloadContentFiles);

                    this.ProductType = variantPackageTask.ProductType;
                    break;
                case DownloadTaskType.Variant4:
                    var variant4Task = (Variant4DownloadTask)this.Task;
                    // variant4taskProductType only serves as the fallback for ProductType; it is
                    // not part of the displayed text.
                    string variant4taskProductType = "Unknown";
                    string variant4taskProductCode = "Unknown";
                    string variant4taskSW = "Unknown";

                    // Getting the variant 4 task details
                    var dataPackageInfo4 = variant4Task.UserState as DataPackageInfo;
                    if (dataPackageInfo4 != null)
                    {
                        // A null or whitespace product type in the package info becomes Unknown,
                        // so ProductType is never blank once the info is present.
                        this.ProductType = string.IsNullOrWhiteSpace(dataPackageInfo4.ProductType)
                            ? variant4taskProductType
                            : dataPackageInfo4.ProductType;
                        // Code and version are copied as they are, so they can be null and then
                        // show as empty text, even with the info present.
                        variant4taskProductCode = dataPackageInfo4.ProductCode;
                        variant4taskSW = dataPackageInfo4.SoftwareVersion;
                    }

                    // Dont show destination since it is in different format based on production/staging
                    TaskDetails = string.Format(CultureInfo.CurrentCulture, Resources.DownloadTaskAdapter_TaskDetails_Variant4StringFormat2, variant4taskProductCode, variant4taskSW);

                    break;
                case DownloadTaskType.File4Batch:
                    // These defaults are shown when UserState is not a DataPackageInfo.
                    string file4ProductType = "Unknown";
                    string file4ProductCode = "Unknown";
                    string file4SW = "Unknown";
                    int numberOfFiles = 0;
                    StringBuilder builder = new StringBuilder();
                    // The leading newline puts the file list on its own lines below the summary.
                    // For example, files a.bin and b.bin give newline, a.bin, newline, b.bin,
                    // newline, with a count of 2.
                    builder.AppendLine();

                    // Taking the product data from userState for the DownloadTask
                    var file4Task = (File4BatchDownloadTask)this.Task;
                    var userState = file4Task.UserState as DataPackageInfo;
                    if (userState != null)
                    {
                        file4ProductType = string.IsNullOrWhiteSpace(userState.ProductType) ? file4ProductType : userState.ProductType;
                        file4ProductCode = userState.ProductCode;
                        file4SW = userState.SoftwareVersion;
                        // Unlike the displayed type, ProductType takes the raw value, so it can be
                        // null or blank here.
                        this.ProductType = userState.ProductType;
                    }

                    // Each file adds its name, a newline and one to the count. With no files, the
                    // count is 0 and the list is just the leading newline.
                    foreach (var file4 in file4Task.Files)
                    {
                        builder.Append(file4.FileName);
                        builder.AppendLine();
                        numberOfFiles++;
                    }

                    // The builder is passed as an object, so string.Format takes its ToString text
                    // as the last argument.
                    TaskDetails = string.Format(CultureInfo.CurrentCulture,
                    Resources.DownloadTaskAdapter_TaskDetails_File4BatchStringFormat,
                    file4ProductType,
                    file4ProductCode,
                    file4SW,
                    numberOfFiles, builder);

                    break;
                case DownloadTaskType.File5Batch:
                    int file5NumberOfFiles = 0;
                    var file5builder = new StringBuilder();
                    file5builder.AppendLine();

                    var file5Task = (File5BatchDownloadTask)this.Task;
                    // File5Batch tasks carry the product type as a plain string in UserState, not
                    // as a DataPackageInfo; any other object gives null.
                    string productType = file5Task.UserState as string;
                    // ProductType is set before the Unknown fallback. It therefore stays null or
                    // empty while the text shows Unknown, and the presenter then opens the plain
                    // download directory.
                    this.ProductType = productType;
                    if (string.IsNullOrEmpty(productType))
                    {
                        productType = "Unknown";
                    }

                    foreach (var file5 in file5Task.Files)
                    {
                        file5builder.Append(file5.FileName);
                        file5builder.AppendLine();
                        file5NumberOfFiles++;
                    }

                    TaskDetails = string.Format(CultureInfo.CurrentCulture,
                    Resources.DownloadTaskAdapter_TaskDetails_File5BatchStringFormat,
                    productType,
                    file5NumberOfFiles, file5builder);

                    break;
                default:
                    // Types without details show the not-available text and leave ProductType
                    // null.
                    TaskDetails = Resources.DownloadTaskAdapter_TaskDetails_NotAvailable;
                    break;
            }            
        }
    }
}
