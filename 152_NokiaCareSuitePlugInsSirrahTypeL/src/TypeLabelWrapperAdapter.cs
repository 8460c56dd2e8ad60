/*
 * Runs every TypeLabelWrapper call on one dedicated background thread. Each public method wraps
 * its call in a delegate; EnqueueOperation places the delegate in a single slot, wakes the worker
 * through one AutoResetEvent, and blocks on the other until it finishes, then rethrows any error
 * on the caller's thread. Results come back through captured locals. Activate starts the worker,
 * and Deactivate stops and joins it. Data items from the wrapper gain metadata from an embedded
 * list of known keys, and deprecated ones are hidden from callers.
 */
namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Threading;
    using System.Xml;
    using System.Xml.XPath;

    using Nokia.CareSuite.Extensions;
    using Nokia.CareSuite.TypeLabel;

    /// <summary>
    /// Adapter for Type Label Wrapper with a private worker thread.
    /// </summary>
    internal sealed class TypeLabelWrapperAdapter : ITypeLabelComposer, IActivatable
    {
        /// <summary>
        /// Metadata for known keys, parsed once by the static constructor and afterwards only
        /// cloned, never changed.
        /// </summary>
        private static readonly List<DynamicDataItemInternal> WellKnownDynamicItems;
        /// <summary>
        /// Keys the last GetDynamicDataItems call hid as deprecated; used only inside operations,
        /// so only the worker thread touches it.
        /// </summary>
        private readonly List<string> deprecatedItems = new List<string>();
        /// <summary>
        /// Serializes EnqueueOperation callers so only one operation is in flight, and keeps
        /// StopOperationExecutorThread from running in the middle of one.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly TypeLabelWrapper typeLabelWrapper;
        /// <summary>
        /// Set by a caller to wake the worker for a posted operation, or by Stop to let the worker
        /// exit.
        /// </summary>
        private readonly AutoResetEvent operationAvailableSignaler;
        private readonly AutoResetEvent operationCompletedSignaler;
        /// <summary>
        /// A single slot rather than a queue; the lock in EnqueueOperation keeps it from being
        /// overwritten before the worker has finished with it.
        /// </summary>
        private TypeLabelComposerOperation currentTypeLabelOperation;
        private Thread typeLabelThread;
        private bool isOperational;
        /// <summary>
        /// The exception from the last operation, stored by the worker and rethrown to the caller.
        /// </summary>
        private Exception exception;

        static TypeLabelWrapperAdapter()
        {
            XmlDocument knownDynamicItemsDocument = new XmlDocument();
            // Loads the embedded KnownDynamicItems XML; a failure here makes every later use of
            // the type throw TypeInitializationException.
            knownDynamicItemsDocument.LoadXml((string)(Properties.Resources.KnownDynamicItems));

            XPathNavigator xmlNavigator = knownDynamicItemsDocument.CreateNavigator();

            XPathNodeIterator nodeIterator = xmlNavigator.Select("/DataItems/DataItem");
            WellKnownDynamicItems = new List<DynamicDataItemInternal>();

            foreach (XPathNavigator node in nodeIterator)
            {
                string key = node.GetAttribute("Key", string.Empty);
                string deprecatedAttributeValue = node.GetAttribute("Deprecated", string.Empty);
                // GetAttribute gives an empty string for a missing attribute, so only a
                // case-insensitive "true" marks an item deprecated.
                bool deprecated = deprecatedAttributeValue.ToLower() == "true";

                List<string> allowValues = new List<string>();
                // Each Value child becomes one allowed value; Regex and ErrorMessage are optional
                // and stay null when absent.
                foreach (XPathNavigator allowedValueNode in node.Select("Value"))
                {
                    allowValues.Add(allowedValueNode.Value);
                }

                XPathNavigator regexNode = node.SelectSingleNode("Regex");
                string regex = regexNode != null ? regexNode.Value : null;
                XPathNavigator errorMessageNode = node.SelectSingleNode("ErrorMessage");
                string errorMessage = errorMessageNode != null ? errorMessageNode.Value : null;

                WellKnownDynamicItems.Add(new DynamicDataItemInternal(key, allowValues.AsReadOnly(), deprecated, regex, errorMessage));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeLabelWrapperAdapter" /> class. 
        /// </summary>
        /// <param name="typeLabelWrapper">The instance of type label wrapper.</param>
        public TypeLabelWrapperAdapter(TypeLabelWrapper typeLabelWrapper)
        {
            if (typeLabelWrapper == null)
            {
                throw new ArgumentNullException("typeLabelWrapper");
            }

            this.typeLabelWrapper = typeLabelWrapper;
            // Both events start unsignaled, so the worker blocks until an operation is posted.
            this.operationAvailableSignaler = new AutoResetEvent(false);
            this.operationCompletedSignaler = new AutoResetEvent(false);
        }

        /// <inheritdoc />
        public void Activate()
        {
            this.StartOperationExecutorThread();
        }

        /// <inheritdoc />
        public void Deactivate()
        {
            this.StopOperationExecutorThread();
        }

        /// <inheritdoc />
        public void Print(string printerName, TypeLabelPrintingSettings printingSettings)
        {
            this.EnqueueOperation(
                () =>
                {
                    // The printer name and offsets are set on the wrapper before printing, and
                    // Multiplier is passed to Print; the managed settings object is disposed when
                    // the operation ends.
                    using (PrintingSettingsManaged managedPrintingSettings = new PrintingSettingsManaged())
                    {
                        managedPrintingSettings.SetPrinterName(printerName);
                        managedPrintingSettings.SetOffsets(printingSettings.OffsetX, printingSettings.OffsetY);
                        this.typeLabelWrapper.SetPrintingSettings(managedPrintingSettings);
                        this.typeLabelWrapper.Print(printingSettings.Multiplier);
                    }
                });
        }

        /// <inheritdoc />
        public void SetConfigurationPath(string xmlConfigurationPathAndFileName)
        {
            this.EnqueueOperation(
                () =>
                {
                    this.typeLabelWrapper.SetConfigurationPath(xmlConfigurationPathAndFileName);
                });
        }

        /// <inheritdoc />
        public List<string> GetFactories()
        {
            // The delegate captures returnValue, and EnqueueOperation returns only after the
            // worker has run it, so the value is set when read; GetSourceFactories and GetImage
            // work the same way.
            List<string> returnValue = null;
            this.EnqueueOperation(
                () =>
                {
                    returnValue = this.typeLabelWrapper.GetFactories();
                });

            return returnValue;
        }

        /// <inheritdoc />
        public List<string> GetSourceFactories(string factoryId)
        {
            List<string> returnValue = null;
            this.EnqueueOperation(
                () =>
                {
                    returnValue = this.typeLabelWrapper.GetSourceFactories(factoryId);
                });

            return returnValue;
        }

        /// <inheritdoc />
        public List<DynamicDataItem> GetDynamicDataItems(string factoryId, string sourceFactoryId)
        {
            List<DynamicDataItem> returnValue = null;

            this.EnqueueOperation(
                () =>
                {
                    // Rebuilt on every call, so SetDynamicDataItems adds back the deprecated keys
                    // of the most recent query.
                    this.deprecatedItems.Clear();

                    var dynamicDataItems = this.typeLabelWrapper.GetDynamicDataItems(sourceFactoryId, factoryId);
                    // A null answer from the wrapper is returned as null.
                    if (dynamicDataItems == null)
                    {
                        returnValue = null;
                        return;
                    }

                    List<DynamicDataItem> result = new List<DynamicDataItem>();
                    foreach (var pair in dynamicDataItems)
                    {
                        DynamicDataItemInternal dynamicDataItem;
                        string key = pair.Key;
                        // A known key gets a clone of its template, so setting Value leaves the
                        // shared static list untouched; an unknown key gets an item with no
                        // constraints.
                        if (WellKnownDynamicItems.Exists(item => item.Key == key))
                        {
                            dynamicDataItem = (DynamicDataItemInternal)WellKnownDynamicItems.Find(item => item.Key == key).Clone();
                        }
                        else
                        {
                            dynamicDataItem = new DynamicDataItemInternal(key);
                        }

                        // Deprecated keys are left out of the result and remembered. For example,
                        // wrapper items A="1" and D="x", with D deprecated, return only A="1" and
                        // leave D in deprecatedItems.
                        if (dynamicDataItem.Deprecated)
                        {
                            this.deprecatedItems.Add(key);
                        }
                        else
                        {
                            dynamicDataItem.Value = pair.Value;
                            result.Add(dynamicDataItem);
                        }
                    }

                    returnValue = result;
                });

            return returnValue;
        }

        /// <inheritdoc />
        public Bitmap GetImage()
        {
            Bitmap returnValue = null;

            this.EnqueueOperation(
                () =>
                {
                    returnValue = this.typeLabelWrapper.GetImage();
                });

            return returnValue;
        }

        /// <inheritdoc />
        public void SetDynamicDataItems(ICollection<DynamicDataItem> dynamicDataItems)
        {
            this.EnqueueOperation(
                () =>
                {
                    // Dictionary.Add throws ArgumentException on a repeated key, for example when
                    // the caller also passes a deprecated key; the exception reaches the caller
                    // through EnqueueOperation.
                    Dictionary<string, string> values = new Dictionary<string,string>(dynamicDataItems.Count);
                    foreach (DynamicDataItem dynamicDataItem in dynamicDataItems)
                    {
                        values.Add(dynamicDataItem.Key, dynamicDataItem.Value);
                    }

                    // Each deprecated key is sent with an empty value, so the wrapper still
                    // receives every key it reported.
                    foreach (string deprecatedItem in this.deprecatedItems)
                    {
                        values.Add(deprecatedItem, string.Empty);
                    }

                    this.typeLabelWrapper.SetDynamicDataItems(values);
                });
        }

        /// <inheritdoc />
        public void SetTemplateImagePath(string templatePicturePath)
        {
            this.EnqueueOperation(
                () =>
                {
                    this.typeLabelWrapper.SetTemplateImagePath(templatePicturePath);
                });
        }

        private void StartOperationExecutorThread()
        {
            // Set before the thread starts so that its loop does not exit at once.
            this.isOperational = true;

            // A thread is built only when none exists, and Deactivate sets the field to null, so a
            // later Activate creates a fresh one. Activating twice without Deactivate calls Start
            // on a started thread, which throws ThreadStateException.
            if (this.typeLabelThread == null)
            {
                this.typeLabelThread = new Thread(
                    () =>
                    {
                        while (this.isOperational == true)
                        {
                            this.operationAvailableSignaler.WaitOne();
                            // Checked again after waking, because Stop signals the same event to
                            // end the loop without running an operation.
                            if (this.isOperational == false)
                            {
                                return;
                            }

                            try
                            {
                                if (this.currentTypeLabelOperation != null)
                                {
                                    this.currentTypeLabelOperation();
                                }
                            }
                            catch (Exception ex)
                            {
                                // The error is kept for the caller, and the thread keeps serving
                                // operations.
                                this.exception = ex;
                            }
                            
                            // Signaled after success and failure alike, so the caller blocked in
                            // EnqueueOperation is always released.
                            this.operationCompletedSignaler.Set();
                        }
                    })
                    {
                        // As a background thread, it does not keep the process alive if Deactivate
                        // is never called.
                        Name = "OperationExecutor",
                        IsBackground = true
                    };
            }

            this.typeLabelThread.Start();
        }

        private void StopOperationExecutorThread()
        {
            lock (this.syncRoot)
            {
                if (this.typeLabelThread != null)
                {
                    // The flag is cleared before the wake-up signal so the worker sees it and
                    // returns.
                    this.isOperational = false;
                    this.operationAvailableSignaler.Set();
                    // The lock keeps operations out, and Join waits for the thread to end before
                    // the thread reference is dropped.
                    this.typeLabelThread.Join();
                    this.typeLabelThread = null;
                    // Clears any leftover signal so a restarted worker does not run an operation
                    // nobody posted.
                    this.operationAvailableSignaler.Reset();
                    this.currentTypeLabelOperation = null;
                }
            }
        }

        private void EnqueueOperation(TypeLabelComposerOperation operation)
        {
            lock (this.syncRoot)
            {
                // Calls made before Activate or after Deactivate throw ApplicationException.
                if (this.typeLabelThread == null || !this.typeLabelThread.IsAlive)
                {
                    throw new ApplicationException("The type label composer thread has not been started.");
                }

                // Posts the operation, wakes the worker and blocks until it finishes. Calling this
                // from inside an operation would block forever, since the worker would wait for
                // the lock its own caller holds.
                this.currentTypeLabelOperation = operation;
                this.operationAvailableSignaler.Set();
                this.operationCompletedSignaler.WaitOne();
                if (this.exception != null)
                {
                    // The field is cleared before the rethrow so the next operation starts with no
                    // stale error; throwing the same object replaces its stack trace with this
                    // throw site.
                    Exception currentException = this.exception;
                    this.exception = null;
                    throw currentException;
                }
            }
        }

        /// <summary>
        /// Adds the Deprecated flag and cloning to DynamicDataItem for the known-item templates and
        /// for unknown keys.
        /// </summary>
        private class DynamicDataItemInternal : DynamicDataItem, ICloneable
        {
            public DynamicDataItemInternal(string key, ReadOnlyCollection<string> allowedValues, bool deprecated, string regex, string errorMessage)
            {
                this.Key = key;
                this.PossibleValues = allowedValues;
                this.ValidationRegex = regex;
                this.ErrorMessage = errorMessage;
                this.Deprecated = deprecated;
            }

            public DynamicDataItemInternal(string key)
                : this(key, null, false, null, null)
            {
            }

            /// <summary>
            /// Gets the <see cref="Deprecated" /> object. 
            /// Gets a value indicating whether is it deprecated.
            /// </summary>
            public bool Deprecated { get; private set; }

            public object Clone()
            {
                // Copies the key and metadata and shares the read-only allowed value list, but
                // does not copy Value.
                return new DynamicDataItemInternal(this.Key, this.PossibleValues, this.Deprecated, this.ValidationRegex, this.ErrorMessage);
            }
        }

        private delegate void TypeLabelComposerOperation();
    }
}
