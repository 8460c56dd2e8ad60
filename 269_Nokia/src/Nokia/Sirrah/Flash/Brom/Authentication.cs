using Nokia.Sirrah.Diagnostics;
using System.Text;
using System;
using System.IO;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Linq;

namespace Nokia.Sirrah.Flash.Brom
{
	/// <summary>
	///	 This class manages the life-time of authentication handle.
	/// </summary>
	internal class Authentication : IDisposable
	{
		// IDisposable
		[HandleProcessCorruptedStateExceptions]
		/// <summary>
		///	 Releases the unmanaged resources used by this object and optionally releases
		///	 the managed resources
		/// </summary>
		/// <param name="disposing">
		///	 [System.Boolean] True disposes managed and unmanaged resources.
		///	 False disposes only unmanaged resources.
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				// Free managed resources when explicitly called
				ReleaseUnmanagedResources();
			} else {
				// Free shared unmanaged resources
				ReleaseUnmanagedResources();
			}
		}

		#region IDisposable Support
		/// <summary>
		///	 Releases all resources used by this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
		// Authentication handle
		private unsafe void** AUTHHandle;

		public unsafe Authentication() : base()
		{
			AUTHHandle = (void**)0;
		}

		private void ReleaseManagedResources()
		{
			ReleaseUnmanagedResources();
		}

		private unsafe void ReleaseUnmanagedResources()
		{
			Module1.delete(AUTHHandle);
			AUTHHandle = (void**)0;
		}

		/// <summary>
		///	 Create Authentication handle 
		/// </summary>
		public unsafe void CreateHandle()
		{
			StringBuilder bromErrorMessage;
			int returnValue;
			void** handle = ((void**)Module1.@new(4U));
			AUTHHandle = handle;
			// Create handle
			returnValue = Module1.AUTH_Create(handle);
			if (returnValue != 0) {
				// Return indicated an error
				bromErrorMessage = new StringBuilder();
				bromErrorMessage.AppendFormat("Authentication handle creation failed. Error: {0}", returnValue);
				Tracer<Authentication>.WriteError(bromErrorMessage.ToString());
				throw new BromException(returnValue, bromErrorMessage.ToString());
			}

			Tracer<Authentication>.WriteInformation("Authentication handle created.");
		}
		/// <summary>
		///	 Destroy Authentication handle 
		/// </summary>
		public unsafe void DestroyHandle()
		{
			StringBuilder bromErrorMessage;
			int returnValue;
			// Destroy authentication handle
			void** handle = this.AUTHHandle;
			if (handle == null) {
				Tracer<Authentication>.WriteWarning("Authentication handle is not created.");
			} else {
				returnValue = Module1.AUTH_Destroy(handle);
				if (returnValue != 0) {
					bromErrorMessage = new StringBuilder();
					bromErrorMessage.AppendFormat("Authentication handle destroy failed. Error: {0}.", returnValue);
					Tracer<Authentication>.WriteError(bromErrorMessage.ToString());
					throw new BromException(returnValue, bromErrorMessage.ToString());
				} else {
					Tracer<Authentication>.WriteInformation("Authentication handle destroyed.");
				}
			}
		}
		/// <summary>
		///	 Returns Authentication Handle
		/// </summary>
		/// <returns>
		///	 Authentication Handle
		/// </returns>
		public unsafe void** GetHandle()
		{
			void** handle = this.AUTHHandle;
			if (handle == null) {
				throw new System.InvalidOperationException("Authentication handle is not created.");
			}
			return handle;
		}

	}

	/// <summary>
	///	 Exception raised when a call to the Brom library fails.
	/// </summary>
	[Serializable()]
	public class BromException : Exception
	{
		/// <summary>
		///	 Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		/// <remarks></remarks>
		protected BromException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			bromErrorCode = info.GetInt32("bromErrorCode");
		}

		/// <summary>
		///	 Constructor
		/// </summary>
		/// <param name="bromErrorCode"></param>
		/// <param name="message"></param>
		/// <remarks></remarks>
		public BromException(int bromErrorCode, string message) : base(addMessageToBromErrorMessage(bromErrorCode, message))
		{
			this.bromErrorCode = bromErrorCode;
		}

		/// <summary>
		///	 Constructor
		/// </summary>
		/// <param name="bromErrorCode"></param>
		/// <remarks></remarks>
		public BromException(int bromErrorCode) : base(getBromErrorMessage(bromErrorCode))
		{
			this.bromErrorCode = bromErrorCode;
		}
		/// <summary>
		///	 Constructor
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public BromException(string message, Exception innerException) : base(message, innerException)
		{
		}
		/// <summary>
		///	 Constructor
		/// </summary>
		/// <param name="message"></param>
		public BromException(string message) : base(message)
		{
		}
		/// <summary>
		///	 Constructor
		/// </summary>
		public BromException() : base()
		{
		}

		///<exception cref="T:System.Security.SecurityException">
		///	 The caller does not have the required permission. 
		///</exception>
		///<param name="info">
		///	 The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> that holds the serialized object data about the exception being thrown.
		///</param>
		///<param name="context">
		///	 The <see cref="T:System.Runtime.Serialization.StreamingContext" /> that contains contextual information about the source or destination.
		///</param>
		///<filterpriority>
		///	 2
		///</filterpriority>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("bromErrorCode", bromErrorCode);
		}
		private int bromErrorCode;
		/// <summary>
		///	 Returns specified Brom error code returned from the native code.
		/// </summary>
		/// <returns>Bronm native error code</returns>
		/// <remarks></remarks>
		public int NaitiveBromErrorCode()
		{
			return bromErrorCode;
		}

		private static unsafe string addMessageToBromErrorMessage(int bromErrorCode, string message)
		{
			string statusText = new string(Module1.StatusToString(bromErrorCode));
			StringBuilder errorMessage;
			errorMessage = new StringBuilder();
			errorMessage.AppendFormat("{0} Brom Dll info: {1}", message, statusText);
			return errorMessage.ToString();
		}
		private static unsafe string getBromErrorMessage(int bromErrorCode)
		{
			return new string(Module1.StatusToString(bromErrorCode));
		}
	}

	/// <summary>
	///	 This class manages the life-time of download agent handle.
	/// </summary>
	internal class DownloadAgent : IDisposable
	{
		// IDisposable
		[HandleProcessCorruptedStateExceptions]
		/// <summary>
		///	 Releases the unmanaged resources used by this object and optionally releases
		///	 the managed resources
		/// </summary>
		/// <param name="disposing">
		///	 [System.Boolean] True disposes managed and unmanaged resources.
		///	 False disposes only unmanaged resources.
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				// Free managed resources when explicitly called
				ReleaseManagedResources();
			} else {
				// Free shared unmanaged resources
				ReleaseUnmanagedResources();
			}
		}

		#region IDisposable Support
		/// <summary>
		///	 Releases all resources used by this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
		// Download agent handle
		private unsafe void** DAHandle;

		public unsafe DownloadAgent() : base()
		{
			DAHandle = (void**)0;
		}

		private void ReleaseManagedResources()
		{
			ReleaseUnmanagedResources();
		}

		private unsafe void ReleaseUnmanagedResources()
		{
			Module1.delete(DAHandle);
			DAHandle = (void**)0;
		}

		/// <summary>
		///	 Create DA handle 
		/// </summary>
		public unsafe void CreateHandle()
		{
			StringBuilder bromErrorMessage;
			int returnValue;
			// Create DA handle
			void** handle = ((void**)Module1.@new(4U));
			DAHandle = handle;
			returnValue = Module1.DA_Create(handle);
			if (returnValue != 0) {
				bromErrorMessage = new StringBuilder();
				bromErrorMessage.AppendFormat("DA handle creation failed. Error: {0}.", returnValue);
				Tracer<DownloadAgent>.WriteError(bromErrorMessage.ToString());
				throw new BromException(returnValue, bromErrorMessage.ToString());
			}
			Tracer<DownloadAgent>.WriteInformation("Download agent handle created.");
		}
		/// <summary>
		///	 Destroy DA handle 
		/// </summary>
		public unsafe void DestroyHandle()
		{
			StringBuilder bromErrorMessage;
			int returnValue;
			// Destroy DA handle
			void** handle = this.DAHandle;
			if (handle == null) {
				Tracer<DownloadAgent>.WriteWarning("Download agent handle is not created.");
			} else {
				returnValue = Module1.DA_Destroy(handle);
				if (returnValue != 0) {
					bromErrorMessage = new StringBuilder();
					bromErrorMessage.AppendFormat("Download agent handle destroy failed. Error: {0}.", returnValue);
					Tracer<DownloadAgent>.WriteError(bromErrorMessage.ToString());
					throw new BromException(returnValue, bromErrorMessage.ToString());
				} else {
					Tracer<DownloadAgent>.WriteInformation("Download agent handle destroyed.");
				}
			}
		}
		/// <summary>
		///	 Returns DownloadAgent Handle
		/// </summary>
		/// <returns>
		///	 DownloadAgent Handle
		/// </returns>
		public unsafe void** GetHandle()
		{
			void** handle = this.DAHandle;
			if (handle == null) {
				throw new System.InvalidOperationException("Download agent handle is not created.");
			}
			return handle;
		}
	}

	internal class BromExceptionFactory
	{

		public BromExceptionFactory() : base()
		{
		}

		//
		// Helper methods
		//
		/// <summary>
		///	 Create new BromException with error info
		/// </summary>
		/// <param name="errorDescription">Error description</param>
		/// <param name="innerException">Possible inner exception.</param>
		/// <returns>New BromException</returns>
		/// <remarks></remarks>
		public static BromException NewBromException(string errorDescription, BromException innerException)
		{
			StringBuilder bromErrorMessage;
			bromErrorMessage = new StringBuilder();
			bromErrorMessage.AppendFormat("{0}", errorDescription);
			Tracer<DownloadSettings>.WriteError(bromErrorMessage.ToString());
			return new BromException(bromErrorMessage.ToString(), innerException);
		}


		/// <summary>
		///	 Create new BromException with error info
		/// </summary>
		/// <param name="errorDescription">Error description</param>
		/// <param name="bromReturnValue">Brom error code</param>
		/// <returns>New BromException</returns>
		/// <remarks></remarks>
		public static BromException NewBromException(string errorDescription, int bromReturnValue)
		{
			StringBuilder bromErrorMessage;
			bromErrorMessage = new StringBuilder();
			bromErrorMessage.AppendFormat("{0} Error: {1}", errorDescription, bromReturnValue);
			Tracer<DownloadSettings>.WriteError(bromErrorMessage.ToString());
			return new BromException(bromReturnValue, bromErrorMessage.ToString());
		}
	}

	/// <summary>
	///	 This class manages the life-time of root certificate handle.
	/// </summary>
	internal partial class RootCertificate : IDisposable
	{
		// IDisposable
		[HandleProcessCorruptedStateExceptions]
		/// <summary>
		///	 Releases the unmanaged resources used by this object and optionally releases
		///	 the managed resources
		/// </summary>
		/// <param name="disposing">
		///	 [System.Boolean] True disposes managed and unmanaged resources.
		///	 False disposes only unmanaged resources.
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				// Free managed resources when explicitly called
				ReleaseManagedResources();
			} else {
				// Free shared unmanaged resources
				ReleaseUnmanagedResources();
			}
		}

		#region IDisposable Support
		/// <summary>
		///	 Releases all resources used by this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
		// Root cert handle
		private unsafe void** ROOTCERTHandle;

		public unsafe RootCertificate() : base()
		{
			ROOTCERTHandle = (void**)0;
		}

		private void ReleaseManagedResources()
		{
			ReleaseUnmanagedResources();
		}

		private unsafe void ReleaseUnmanagedResources()
		{
			Module1.delete(ROOTCERTHandle);
			ROOTCERTHandle = (void**)0;
		}

		/// <summary>
		///	 Create Rootcertificate handle 
		/// </summary>
		public unsafe void CreateHandle()
		{
			StringBuilder bromErrorMessage;
			int returnValue;
			// Create handle
			void** handle = ((void**)Module1.@new(4U));
			ROOTCERTHandle = handle;
			returnValue = Module1.ROOTCERT_Create(handle);
			if (returnValue != 0) {
				// Return indicated an error
				bromErrorMessage = new StringBuilder();
				bromErrorMessage.AppendFormat("Rootcertificate handle creation failed. Error: {0}", returnValue);
				Tracer<RootCertificate>.WriteError(bromErrorMessage.ToString());
				throw new BromException(returnValue, bromErrorMessage.ToString());
			}

			Tracer<RootCertificate>.WriteInformation("Rootcertificate handle created.");
		}
		/// <summary>
		///	 Destroy Rootcertificate handle 
		/// </summary>
		public unsafe void DestroyHandle()
		{
			StringBuilder bromErrorMessage;
			int returnValue;
			// Destroy root cert handle
			void** handle = this.ROOTCERTHandle;
			if (handle == null) {
				Tracer<RootCertificate>.WriteWarning("Rootcertificate handle is not created.");
			} else {
				returnValue = Module1.ROOTCERT_Destroy(handle);
				if (returnValue != 0) {
					bromErrorMessage = new StringBuilder();
					bromErrorMessage.AppendFormat("Rootcertificate handle destroy failed. Error: {0}.", returnValue);
					Tracer<RootCertificate>.WriteError(bromErrorMessage.ToString());
					throw new BromException(returnValue, bromErrorMessage.ToString());
				} else {
					Tracer<RootCertificate>.WriteInformation("Rootcertificate handle destroyed.");
				}
			}
		}

		/// <summary>
		///	 Sync download settings and root certificate handle.
		/// </summary>
		/// <param name="downloadSettings">Pointer to handle of download settings</param>
		/// <remarks></remarks>
		public unsafe void SetupHandle(void** downloadSettings)
		{
			if (downloadSettings == null) {
				Tracer<RootCertificate>.WriteError("Download settings handle is not created");
				throw new System.ArgumentNullException("downloadSettings");
			}
			StringBuilder bromErrorMessage;
			int returnValue;
			void** handle = ROOTCERTHandle;
			if (handle == null) {
				Tracer<RootCertificate>.WriteError("Root certificate handle was not created.");
				throw new System.InvalidOperationException("Root certificate handle must be created before this operation.");
			}
			returnValue = Module1.ROOTCERT_SyncWithDLHandle(*(int*)handle, *(int*)downloadSettings);
			if (returnValue != 0) {
				bromErrorMessage = new StringBuilder();
				bromErrorMessage.AppendFormat("Rootcertificate loading failed. Error: {0}.", returnValue);
				Tracer<RootCertificate>.WriteError(bromErrorMessage.ToString());
				throw new BromException(returnValue, bromErrorMessage.ToString());
			}
			CheckHandle();
			Tracer<RootCertificate>.WriteInformation("Rootcertificate handle setup is done.");
		}

		/// <summary>
		///	 Setup root cert handle
		/// </summary>
		/// <param name="rootCertFilePath"></param>
		/// <remarks></remarks>		
		public unsafe void SetupHandle(string rootCertFilePath)
		{
			if (!((rootCertFilePath is null) || (rootCertFilePath.Length == 0))) {
				// Load root cert from file system
				if (ROOTCERTHandle == null) {
					Tracer<RootCertificate>.WriteError("Root certificate handle was not created.");
					throw new System.InvalidOperationException("Root certificate handle must be created before this operation.");
				}
				var rootCertFile = new FileInfo(rootCertFilePath);
				if (!rootCertFile.Exists) {
					Tracer<RootCertificate>.WriteError("Rootcertificate file was not found from specified path");
					throw new System.IO.FileNotFoundException("Rootcertificate file was not found.", rootCertFilePath);
				}
				StringBuilder bromErrorMessage;
				int returnValue;
				sbyte* ansiRootCertFilePath;
				IntPtr rootCertFilePathBuffer = Marshal.StringToHGlobalAnsi(rootCertFilePath);
				ansiRootCertFilePath = (sbyte*)rootCertFilePathBuffer.ToPointer();
				returnValue = Module1.ROOTCERT_Load(*(int*)ROOTCERTHandle, ansiRootCertFilePath);
				IntPtr bufferToFree = new IntPtr(ansiRootCertFilePath);
				Marshal.FreeHGlobal(bufferToFree);
				if (returnValue != 0) {
					bromErrorMessage = new StringBuilder();
					bromErrorMessage.AppendFormat("Rootcertificate loading failed. Error: {0}.", returnValue);
					Tracer<RootCertificate>.WriteError(bromErrorMessage.ToString());
					throw new BromException(returnValue, bromErrorMessage.ToString());
				}
				CheckHandle();
				Tracer<RootCertificate>.WriteInformation("Rootcertificate handle setup is done.");
			} else {
				Tracer<RootCertificate>.WriteError("Rootcertificate file path is not set.");
				throw new System.ArgumentNullException("rootCertFilePath");
			}
		}

		/// <summary>
		///	 Returns RootCert Handle
		/// </summary>
		/// <returns>
		///	 RootCert Handle
		/// </returns>
		public unsafe void** GetHandle()
		{
			void** handle = this.ROOTCERTHandle;
			if (handle == null) {
				Tracer<RootCertificate>.WriteError("Download settings handle is not created.");
				throw new System.InvalidOperationException("Download settings handle is not created.");
			}
			return handle;
		}
	}

	public class BromProgressEventArgs : EventArgs, IDisposable
	{
		// IDisposable
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				// Free managed resources when explicitly called
				ReleaseManagedResources();
			}
		}

		#region IDisposable Support
		/// <summary>
		///	 Releases all resources used by this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
		private string status;
		private byte percentage;
		private bool havePercentage;
		public BromProgressEventArgs(string status, bool havePercentage, byte percentage) : base()
		{
			this.status = status;
			this.havePercentage = havePercentage;
			this.percentage = percentage;
		}

		private void ReleaseManagedResources()
		{
		}

		public string StatusText
		{
			get
			{
				return status;
			}
		}

		public byte ProgressPercentage
		{
			get
			{
				return percentage;
			}
		}

		public bool HavePercentage
		{
			get
			{
				return havePercentage;
			}
		}
	}

	public class BromSlaChallengeEventArgs : EventArgs, IDisposable
	{
		// IDisposable
		protected virtual void Dispose(bool disposing)
		{
			if (disposing) {
				// Free managed resources when explicitly called
				ReleaseManagedResources();
			}
		}

		#region IDisposable Support
		/// <summary>
		///	 Releases all resources used by this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
		private byte[] randomNumberForChallenge;
		public BromSlaChallengeEventArgs(byte[] randomNumberForChallenge) : base()
		{
			this.randomNumberForChallenge = randomNumberForChallenge;
		}

		private void ReleaseManagedResources()
		{
		}

		public byte[] RandomNumberForchallenge
		{
			get
			{
				return randomNumberForChallenge;
			}
		}
	}

	/// <summary>
	///	 Occurs when trying to use Brom7 native interface when the phone is in P2K/Brom5/6 mode.
	/// </summary>
	/// <include file="_Resources.xml" path="//Exceptions[@instanceName='BromWrongModeException']"/>
	/// <remarks></remarks>
	[Serializable()]
	public class BromWrongModeException : Exception
	{
		/// <summary>
		///	 Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		/// <remarks></remarks>
		protected BromWrongModeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		/// <summary>
		///	 Constructor
		/// </summary>
		/// <param name="message"></param>
		/// <param name="innerException"></param>
		public BromWrongModeException(string message, Exception innerException) : base(message, innerException)
		{
		}
		/// <summary>
		///	 Constructor
		/// </summary>
		/// <param name="message"></param>
		public BromWrongModeException(string message) : base(message)
		{
		}
		/// <summary>
		///	 Constructor
		/// </summary>
		public BromWrongModeException() : base("Device is in wrong mode")
		{
		}
	}
}
