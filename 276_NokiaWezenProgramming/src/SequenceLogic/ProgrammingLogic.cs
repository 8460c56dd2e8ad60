/*
 * Runs a programming session with the boot agent over one shared messenger and tracer: handshake,
 * device configuration, authentication, then erasing and writing each loaded image, and finally
 * restart or modem restore. Configuration, authentication and image transfer are handed to the
 * Configurator, Authenticator and ImageLoader built in the constructor. Authentication takes two
 * calls: GetChallengeForAuthentication, then SendAuthenticationResponseToDevice with the answer.
 * ProgramImageFiles disposes the image collection when it leaves, so the images must be loaded
 * again before another run.
 */
using Nokia.Wezen.Programming.ImageHandling;
using Nokia.Wezen.Programming.Logger;
using Nokia.Wezen.Programming.Messaging;
using Nokia.Wezen.Programming.Protocol;

namespace Nokia.Wezen.Programming.SequenceLogic
{
	internal class ProgrammingLogic
	{
		private readonly ImageCollection imageFileCollection;
		private readonly Tracer tracer;
		private readonly Messenger messenger;
		private readonly Configurator configurator;
		private readonly ImageLoader imageLoader;
		private readonly Authenticator authenticator;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="imageCollection">that is programmed</param>
		/// <param name="messenger">messenger</param>
		/// <param name="tracer">tracer</param>
		public ProgrammingLogic(ImageCollection imageCollection, Messenger messenger,Tracer tracer)
		{
			this.tracer = tracer;
			imageFileCollection = imageCollection;
			this.messenger = messenger;
			imageLoader = new ImageLoader(this.messenger, this.tracer);
			authenticator = new Authenticator(this.messenger, this.tracer);
			configurator = new Configurator(this.messenger, this.tracer);
		}

		/// <summary>
		/// Whether hand shake with the boot agent is done
		/// </summary>
		public bool IsHandShakeDone
		{
			get;
			internal set;
		}

		public bool IsAuthenticationDone()
		{
			return true;
		}

		public void HandShake(ModemVersionQuery modemVersionQuery)
		{
			tracer.LogText(this, "Performing hand shake...");

			// PERFORM HANDSHAKE
			var bb0 = new Bb0Logic(messenger, tracer);
			bb0.GetOsblVersion();

			// If the query is not by user
			if (modemVersionQuery == ModemVersionQuery.Default)
			{
				foreach (var imageFile in imageFileCollection)
				{
					if (imageFile.GetAsicIndex() > 0)
					{
						modemVersionQuery = ModemVersionQuery.Always;
						break;
					}
					else
					{
						modemVersionQuery = ModemVersionQuery.Never;
					}
				}
			}

			// If query either by user or based on file info
			if (modemVersionQuery == ModemVersionQuery.Always)
			{
				configurator.GetModenOsblVersion();
			}

			IsHandShakeDone = true;
		}

		public void SetTraceMode(TraceLevel usbTraceLevel, TraceLevel uartTraceLevel)
		{
			// The casts convert by numeric value, so TraceLevel and Bb6TraceLevel members must
			// share the same numbers.
			configurator.SetTraceMode(Bb6KeyValue.UsbTraceLevel, (Bb6TraceLevel)usbTraceLevel);
			configurator.SetTraceMode(Bb6KeyValue.UartTraceLevel, (Bb6TraceLevel)uartTraceLevel);
		}

		public void SetWatchdogTimeout(uint timeout)
		{
			configurator.SetTimeout(timeout);
		}

		public void GetChallengeForAuthentication(out byte[] challenge, AuthenticationLevel force)
		{
			// Determine security level
			var usedLevel = AuthenticationLevel.None;

			// A forced level other than None wins. Otherwise the highest level required by any
			// image is used, or None when there are no images.
			if (force != AuthenticationLevel.None)
			{
				usedLevel = force;
			}
			else
			{
				foreach (var imageFile in imageFileCollection)
				{
					if (imageFile.AuthenticationLevelRequired > usedLevel)
						usedLevel = imageFile.AuthenticationLevelRequired;
				}
			}

			authenticator.StartAuthentication(usedLevel, out challenge);
		}

		public void SendAuthenticationResponseToDevice(byte[] challengeResponse)
		{
			authenticator.FinalizeAuthentication(challengeResponse);
		}

		public void ProgramImageFiles(EraseMethod eraseMethod)
		{
			tracer.LogText(this, "Start programming files...");
			tracer.UpdateDataProgrammed(0);

			// This early return happens before the try, so an empty collection is not disposed.
			if (imageFileCollection.Count < 1)
			{
				tracer.LogText(this, "No files to program! Skip programming...");
				return;
			}

			try
			{
				foreach (var imageFile in imageFileCollection)
				{ 
					ImageCertificate certificate;
					tracer.LogText(this, "Program file " + imageFile.FileInfo.FullName);
				
					// Prepare erasing
					if (imageFile.GetEraseCertificate(out certificate))
					{
						tracer.SetProgressState(ProgressState.Erasing);
						imageLoader.LoadCertificate(certificate);
						imageLoader.EraseStorage(certificate, eraseMethod);
					}
					else
					{
						tracer.LogText(this,"File " + imageFile.FileInfo.FullName
										+ " does not contain erase certificate. Skip this erasing for this file...");
					}

					// Prepare programming
					if (!imageFile.GetWriteCertificate(out certificate))
					{
						tracer.LogText(this, "File " + imageFile.FileInfo.FullName
										+ " does not contain write certificate. Skip this file...");
					}
					else
					{
						tracer.SetProgressState(ProgressState.Programming);
						imageLoader.LoadCertificate(certificate);
						imageLoader.LoadImageFile(imageFile.GetBinary(), certificate);
					}
					// Each image is disposed right after use, including files skipped for lack of
					// a write certificate. The finally block then disposes the whole collection
					// even if programming throws.
					imageFile.Dispose();	// Release memory from images
				}
			}
			finally
			{
				imageFileCollection.Dispose();
			}
		}

		public void Restart(RestartMode mode)
		{
			var logic = new Bb0Logic(messenger, tracer);
			// Any mode other than Reset shuts the device off.
			if (mode == RestartMode.Reset)
				logic.RestartDevice();
			else
				logic.ShutoffDevice();
		}

		public void RestoreModem()
		{
			tracer.LogText(this, "Restoring modem SW...");
			configurator.RestoreModemSw();
			tracer.LogText(this, "Modem SW restored!");
		}
	}
}
