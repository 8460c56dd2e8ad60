/*
 * Runs every call to the type label wrapper on one dedicated background thread, so each public
 * method becomes a blocking request. A caller stores a delegate, wakes the worker through one
 * AutoResetEvent and waits on another until the delegate has run. Results come back through
 * captured locals, and exceptions are rethrown on the caller's thread. Activate must run before
 * any other call, and Deactivate stops the thread and forgets it. Items read from the wrapper gain
 * allowed values, validation patterns and messages from an embedded XML list, while deprecated
 * items are hidden from callers and sent back empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Xml;
using System.Xml.XPath;

using Nokia.CareSuite.Extensions;

using CareTypeLabelWrapper = Nokia.CareSuite.TypeLabel.TypeLabelWrapper;

namespace Nokia.CareSuite.PlugIns.ManualTypeLabelPrint
{
	internal sealed class TypeLabelWrapperAdapter : ITypeLabelComposer, IActivatable
	{
		/// <summary>
		/// Holds the deprecated keys found by the last GetDynamicDataItems run, which
		/// SetDynamicDataItems adds back with empty values; only the worker thread touches it.
		/// </summary>
		private readonly List<string> deprecatedItems = new List<string>();
		
		/// <summary>
		/// Parsed once from the embedded resource, these entries act as templates that are cloned
		/// for each lookup, so setting a Value never changes the shared copies.
		/// </summary>
		private static readonly List<DynamicDataItemInternal> WellKnownDynamicItems;
		
		/// <summary>
		/// Held for a whole request and during shutdown, so only one operation is in flight at a
		/// time.
		/// </summary>
		private readonly object syncRoot = new object();
		private readonly CareTypeLabelWrapper typeLabelWrapper;
		private readonly AutoResetEvent operationAvailableSignaler;
		private readonly AutoResetEvent operationCompletedSignaler;
		
		private delegate void TypeLabelComposerOperation();
		
		/// <summary>
		/// Holds the single pending request, which the caller writes under syncRoot and the worker
		/// reads after being signaled.
		/// </summary>
		private TypeLabelComposerOperation currentTypeLabelOperation;
		private Thread typeLabelThread;
		private bool isOperational;
		/// <summary>
		/// Carries an exception from the worker back to the waiting caller.
		/// </summary>
		private Exception exception;
		
		static TypeLabelWrapperAdapter()
		{
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver set, the XML cannot load external entities or DTDs.
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(Properties.Resources.KnownDynamicItems);

			XPathNavigator xpathNavigator = xmlDocument.CreateNavigator();
			XPathNodeIterator labelItemIterator = xpathNavigator.Select("/DataItems/DataItem");
			
			WellKnownDynamicItems = new List<DynamicDataItemInternal>();

			foreach(XPathNavigator itemNavigator in labelItemIterator)
			{				
				string key = itemNavigator.GetAttribute("Key", string.Empty);
				string deprecatedAttribute = itemNavigator.GetAttribute("Deprecated", string.Empty);
				// Any casing of "true" marks the item deprecated, while a missing attribute gives
				// an empty string and therefore false.
				bool isItemDeprecated = deprecatedAttribute.ToLower() == "true";

				List<string> allowedValues = new List<string>();
				
				foreach(XPathNavigator valuesNavigator in itemNavigator.Select("Value"))
				{
					allowedValues.Add(valuesNavigator.Value);
				}
				
				XPathNavigator regexNavigator = itemNavigator.SelectSingleNode("Regex");
				// Regex and ErrorMessage are optional, and absent nodes leave them null.
				string regex = regexNavigator != null ? regexNavigator.Value : null;
				
				XPathNavigator errorMessageNavigator = itemNavigator.SelectSingleNode("ErrorMessage");
				string errorMessage = errorMessageNavigator != null ? errorMessageNavigator.Value : null;

				WellKnownDynamicItems.Add(
					new DynamicDataItemInternal(key, allowedValues.AsReadOnly(), isItemDeprecated, regex, errorMessage));
			}
		}

		public TypeLabelWrapperAdapter(CareTypeLabelWrapper typeLabelWrapper)
		{
			if (typeLabelWrapper == null)
			{
				throw new ArgumentNullException("typeLabelWrapper");
			}

			this.typeLabelWrapper = typeLabelWrapper;
			operationAvailableSignaler = new AutoResetEvent(false);
			operationCompletedSignaler = new AutoResetEvent(false);
		}

		public void Activate()
		{
			StartOperationExecutorThread();
		}

		public void Deactivate()
		{
			StopOperationExecutorThread();
		}

		public void Print(string printerName, TypeLabelPrintingSettings printingSettings)
		{
			EnqueueOperation(delegate
			{
				// The managed settings object is disposed once the wrapper has printed with it.
				using (PrintingSettingsManaged printerSettings = new PrintingSettingsManaged())
				{
					printerSettings.SetPrinterName(printerName);
					printerSettings.SetOffsets(printingSettings.OffsetX, printingSettings.OffsetY);

					typeLabelWrapper.SetPrintingSettings(printerSettings);
					typeLabelWrapper.Print(printingSettings.Multiplier);
				}
			});
		}

		public void SetConfigurationPath(string xmlConfigurationPathAndFileName)
		{
			EnqueueOperation(delegate
			{
				typeLabelWrapper.SetConfigurationPath(xmlConfigurationPathAndFileName);
			});
		}

		public List<string> GetFactories()
		{
			List<string> returnValue = null;

			EnqueueOperation(delegate
			{
				// The worker thread assigns returnValue, but EnqueueOperation returns only after
				// the delegate finishes, so the caller reads the filled-in value.
				returnValue = typeLabelWrapper.GetFactories();
			});

			return returnValue;
		}

		public List<string> GetSourceFactories(string factoryId)
		{
			List<string> returnValue = null;

			EnqueueOperation(delegate
			{
				returnValue = typeLabelWrapper.GetSourceFactories(factoryId);
			});

			return returnValue;
		}

		public List<DynamicDataItem> GetDynamicDataItems(string factoryId, string sourceFactoryId)
		{
			List<DynamicDataItem> returnValue = null;

			EnqueueOperation(delegate
			{
				// Cleared on each call so the deprecated list reflects only the latest factory
				// pair.
				deprecatedItems.Clear();
				Dictionary<string, string> dynamicDataItems = typeLabelWrapper.GetDynamicDataItems(sourceFactoryId, factoryId);

				// A null result from the wrapper is passed on as null, not as an empty list.
				if (dynamicDataItems == null)
				{
					returnValue = null;
					return;
				}

				List<DynamicDataItem> tempList = new List<DynamicDataItem>();
				
				foreach (KeyValuePair<string, string> pair in dynamicDataItems)
				{
					DynamicDataItemInternal item;
					
					// A known key gets a clone of its template with allowed values and validation,
					// and an unknown key gets a bare item carrying only the key.
					if (WellKnownDynamicItems.Exists(_ => _.Key == pair.Key))
					{
						item = (DynamicDataItemInternal)WellKnownDynamicItems.Find(_ => _.Key == pair.Key).Clone();
					}
					else
					{
						item = new DynamicDataItemInternal(pair.Key);
					}

					// A deprecated item keeps its key for SetDynamicDataItems but never reaches
					// the caller, so the wrapper's value for it is dropped.
					if (item.Deprecated)
					{
						deprecatedItems.Add(pair.Key);
					}
					else
					{
						item.Value = pair.Value;
						tempList.Add(item);
					}
				}

				returnValue = tempList;
			});

			return returnValue;
		}

		public Bitmap GetImage()
		{
			Bitmap returnValue = null;

			this.EnqueueOperation(delegate
			{
				returnValue = typeLabelWrapper.GetImage();
			});

			return returnValue;
		}

		public void SetDynamicDataItems(ICollection<DynamicDataItem> dynamicDataItems)
		{
			EnqueueOperation(delegate
			{
				// Adds the caller's items first and then each remembered deprecated key with an
				// empty value; a key that appears in both makes Add throw, and EnqueueOperation
				// rethrows that to the caller.
				Dictionary<string, string> tempDictionary = new Dictionary<string, string>(dynamicDataItems.Count);

				foreach(DynamicDataItem item in dynamicDataItems)
				{
					tempDictionary.Add(item.Key, item.Value);
				}

				foreach (string deprecatedKey in deprecatedItems)
				{
					tempDictionary.Add(deprecatedKey, string.Empty);
				}

				typeLabelWrapper.SetDynamicDataItems(tempDictionary);
			});
		}

		public void SetTemplateImagePath(string templatePicturePath)
		{
			this.EnqueueOperation(delegate
			{
				typeLabelWrapper.SetTemplateImagePath(templatePicturePath);
			});
		}

		private void StartOperationExecutorThread()
		{
			// Set before the thread starts so the worker loop's first check passes.
			isOperational = true;

			if (typeLabelThread == null)
			{
				// The worker waits for a request, runs it, records any exception and signals
				// completion; a wake-up while isOperational is false ends the thread without
				// signaling.
				typeLabelThread = new Thread(delegate() 
				{
					while (this.isOperational)
					{
						this.operationAvailableSignaler.WaitOne();

						if (!this.isOperational)
						{
							return;
						}

						try
						{
							if (currentTypeLabelOperation != null)
							{
								this.currentTypeLabelOperation();
							}
						}
						catch (Exception e)
						{
							this.exception = e;
						}

						// Signaled even after a failure so the waiting caller is released.
						this.operationCompletedSignaler.Set();
					}
				});

				typeLabelThread.Name = "OperationExecutor";
				// As a background thread, the worker does not keep the process alive.
				typeLabelThread.IsBackground = true;
			}

			typeLabelThread.Start();
		}

		private void StopOperationExecutorThread()
		{
			lock (syncRoot)
			{
				if (typeLabelThread != null)
				{
					// Clearing the flag and then setting the event wakes the worker so it sees the
					// flag and exits, and Join waits for that exit.
					isOperational = false;
					this.operationAvailableSignaler.Set();
					typeLabelThread.Join();
					typeLabelThread = null;
					// Resetting the event and clearing the delegate leave no stale request for a
					// thread started later.
					this.operationAvailableSignaler.Reset();
					this.currentTypeLabelOperation = null;
				}
			}
		}

		private void EnqueueOperation(TypeLabelComposerOperation operation)
		{
			lock (syncRoot)
			{
				// Calls made before Activate or after Deactivate fail immediately instead of
				// waiting forever on the completion event.
				if (typeLabelThread == null || !typeLabelThread.IsAlive)
				{
					throw new ApplicationException("The type label composer thread has not been started.");
				}

				this.currentTypeLabelOperation = operation;
				this.operationAvailableSignaler.Set();
				// Blocks the caller, still holding the lock, until the worker has finished this
				// delegate.
				this.operationCompletedSignaler.WaitOne();

				if (this.exception != null)
				{
					// The field is cleared before rethrowing so the next operation does not report
					// this failure.
					Exception leftException = this.exception;
					this.exception = null;
					throw leftException;
				}
			}
		}

		/// <summary>
		/// Extends DynamicDataItem with a deprecation flag and cloning for the static template
		/// list.
		/// </summary>
		private class DynamicDataItemInternal : DynamicDataItem, ICloneable
		{
			public DynamicDataItemInternal(string key)
				:this(key, null, false, null, null) 
			{ 
			}

			public DynamicDataItemInternal(
				string key,
				ReadOnlyCollection<string> allowedValues,
				bool deprecated,
				string regex,
				string errorMessage)
			{
				this.Key = key;
				this.PossibleValues = allowedValues;
				this.ValidationRegex = regex;
				this.ErrorMessage = errorMessage;
				this.Deprecated = deprecated;
			}

			public bool Deprecated { get; private set; }

			/// <summary>
			/// Copies key, allowed values, deprecation, pattern and message but not Value, so each
			/// lookup starts without a value.
			/// </summary>
			public object Clone()
			{
				return new DynamicDataItemInternal(
					this.Key,
					this.PossibleValues,
					this.Deprecated,
					this.ValidationRegex,
					this.ErrorMessage);
			}
		}
	}
}
