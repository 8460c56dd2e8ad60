/*
 * Builds single protocol 6 requests for the modem and waits for one reply to each. Every method
 * follows the same pattern. It wraps a command and a fresh sequence id in a request TLV and adds
 * an optional key-value or authentication TLV. It then sends the message through the shared
 * messenger, waits for the response and passes it to VerifyResponse. Authenticator's two calls
 * depend on order: StartAuthentication stores the requested level, and FinalizeAuthentication
 * records that level as done once its own response check returns.
 */
using System;
using System.Text;
using Nokia.Wezen.Programming;
using Nokia.Wezen.Programming.Protocol;
using Nokia.Wezen.Programming.Messaging;
using Nokia.Wezen.Programming.Logger;
using Nokia.Wezen.Programming.ImageHandling;

namespace Nokia.Wezen.Programming.SequenceLogic
{
    // Class for OTASP protocol 6 message handling
    internal class Configurator : BaseBb6Logic
    {

        // ---------------------------------------------------
        //          PUBLIC FUNCTIONS
        // ---------------------------------------------------

        // Constructor
        public Configurator(Messenger messenger, Tracer tracer)
            : base(messenger, tracer)
        {
        }

        // Configure given trace mode and its level to FTD or OSBL depending on Bb6KeyValue.
        public void SetTraceMode(Bb6KeyValue traceMode, Bb6TraceLevel traceLevel)
        {
            Bb6KeyValueTlv keyValueTlv = new Bb6KeyValueTlv();
            keyValueTlv.Key = traceMode;
            // The trace level is cast to uint so BitConverter yields exactly four bytes in the
            // machine's byte order; on a little-endian host, level 3 becomes 03 00 00 00.
            keyValueTlv.SetValue(BitConverter.GetBytes((uint)traceLevel));

            // Each request takes the messenger's next sequence id rather than reusing one, and the
            // request TLV is added before the parameter TLV.
            Bb6RequestTlv requestTlv = new Bb6RequestTlv(Bb6Command.SetInfo, messenger.GetNextSequenceId());

            Bb6Message message = new Bb6Message();
            message.AddTlv(requestTlv);
            message.AddTlv(keyValueTlv);

            messenger.SendMessage(message);

            Bb6Tlv rspTlv;
            // Waits up to 30000 ms, which is 30 seconds, for one response TLV, then hands it to
            // VerifyResponse before the method returns.
            messenger.WaitForResponse(out rspTlv, 30000);
            VerifyResponse(rspTlv);
        }


        // Restore the modem flash by copy the osbl version to the rootfs version. 
        // Header verification is not done.
        // Note that because this affects to whole modem flash Header verification o the
        // copy algoritm is skipped.
        public void RestoreModemSw()
        {
            Bb6RequestTlv requestTlv = new Bb6RequestTlv(Bb6Command.ModemRestore, messenger.GetNextSequenceId());

            Bb6Message message = new Bb6Message();
            message.AddTlv(requestTlv);

            // Committing affects the whole modem flash, so this message gets 90000 ms instead of
            // the 30 seconds used by the other requests; the same value is reused for the wait
            // below.
            message.Timeout = 90000;

            messenger.SendMessage(message);

            Bb6Tlv rspTlv;
            messenger.WaitForResponse(out rspTlv, message.Timeout);
            VerifyResponse(rspTlv);
        }

        // Request the OSBL's default watchdog timeout to a specified value.
        // NOTE, that the maximun value is 2 minutes for system heartbeat and also
        // the maximun allowed value for the timeout value is 2 minutes.
        // This function will not check either the value. Value obove two minutues
        // will be simply ignored in the FTD
		public void SetTimeout(uint timeout) 
        {
		    tracer.LogText(this, "Set OSBL watchdog timeout to " + timeout);

			Bb6KeyValueTlv keyValueTlv = new Bb6KeyValueTlv();
			keyValueTlv.Key = Bb6KeyValue.WatchdogTimeout;
			// The timeout is sent unchanged as four BitConverter bytes, and no range check is made
			// here, so a value above the two minute limit raises no error in this method.
			keyValueTlv.SetValue(BitConverter.GetBytes(timeout));

			Bb6RequestTlv requestTlv = new Bb6RequestTlv(Bb6Command.SetInfo, messenger.GetNextSequenceId());

			Bb6Message message = new Bb6Message();
			message.AddTlv(requestTlv);
			message.AddTlv(keyValueTlv);

			messenger.SendMessage(message);

			Bb6Tlv rspTlv;
			messenger.WaitForResponse(out rspTlv, 30000);
			VerifyResponse(rspTlv);
		}

        // Gets the OSBL SW version. OSBL SW version is formed from two software parts, namely
        // ROOT and APP. Each part has major and minor versions. Modem sw verision is 
        // logged in format ROOT-APP, for example 2.9.0-5.4.0
        public void GetModenOsblVersion() {
		
            tracer.LogText(this, "Get modem OSBL version...");

            // A status query sets only the key and attaches no value; the reply is checked below
            // for this same key.
            Bb6KeyValueTlv keyValueTlv = new Bb6KeyValueTlv();
            keyValueTlv.Key = Bb6KeyValue.ApqOsblVersion;

            Bb6RequestTlv requestTlv = new Bb6RequestTlv(Bb6Command.GetInfo, messenger.GetNextSequenceId());

            Bb6Message message = new Bb6Message();
            message.AddTlv(requestTlv);
            message.AddTlv(keyValueTlv);

            messenger.SendMessage(message);

            Bb6Tlv rspTlv;
            messenger.WaitForResponse(out rspTlv, 30000);
            VerifyResponse(rspTlv);

            // The response is treated as a message so its nested TLVs can be searched by id. The
            // version is logged only when a key-value TLV is present and carries the version key;
            // otherwise one of two messages is logged, and no exception is raised.
            message = (Bb6Message)rspTlv;
            if (message.HasTlv(Bb6TlvId.KeyValueTlv)) {
                keyValueTlv = (Bb6KeyValueTlv)message.GetTlv(Bb6TlvId.KeyValueTlv);

                if (keyValueTlv.Key == Bb6KeyValue.ApqOsblVersion) {
                    // The value bytes are decoded as UTF-8 text and logged as they are, for
                    // example 2.9.0-5.4.0; nothing is returned to the caller.
                    string modemVersion = System.Text.Encoding.UTF8.GetString(keyValueTlv.GetValue());
                    tracer.LogText(this, "MDM OSBL VERSION: " + modemVersion);
                }
                else {
                    tracer.LogText(this, "Unable to get modem sw verison. No modem version information found from response.");
                }
            }
            else {
                tracer.LogText(this, "Unable to get modem sw verison. No keyvalue pair found!");
            }
        }
    }


    // Class for OTASP protocol 6 authentication level handling
    internal class Authenticator : BaseBb6Logic
    {

        // ---------------------------------------------------
        //          PRIVATE MEMBERS
        // ---------------------------------------------------

        private AuthenticationLevel authenticationLevelDone;
        /// <summary>
        /// Level passed to the most recent StartAuthentication call, held until
        /// FinalizeAuthentication copies it to authenticationLevelDone.
        /// </summary>
        private AuthenticationLevel requestingAuthenticationLevel;

        // ---------------------------------------------------
        //          PUBLIC MEMBERS
        // ---------------------------------------------------

        // Last authentication level which has been successfully completed.
        // One level must be requested successfully at time to get to write
        // in the correct authentication level.
        // Properties description:
        //         Returns the authentication level.
        public AuthenticationLevel CompletedAuthenticationLevelDone
        {
            get
            {
                // Stays at the enum's default value until the first FinalizeAuthentication on this
                // instance reaches its end.
                return authenticationLevelDone;
            }
        }


        // ---------------------------------------------------
        //          PUBLIC FUNCTIONS
        // ---------------------------------------------------

        // Constructor
        public Authenticator(Messenger messenger, Tracer tracer)
            : base(messenger, tracer)
        {
        }


        // Request for the authentication challenge for the desired authentication level and PK-hash.
        public void StartAuthentication(AuthenticationLevel authenticationLevel, out byte[] challenge)
        {
            requestingAuthenticationLevel = authenticationLevel;

            Bb6HostAuthenticationStartTlv startTlv = new Bb6HostAuthenticationStartTlv();
            // The level is widened through uint to ulong for the TLV field, and the authentication
            // type is always host authentication.
            startTlv.AuthenticationLevel = (ulong)(uint)requestingAuthenticationLevel;
            startTlv.AuthenticationType = AuthenticationType.Wp7HostAuthentication;

            Bb6RequestTlv requestTlv = new Bb6RequestTlv(Bb6Command.Authenticate, messenger.GetNextSequenceId());

            Bb6Message message = new Bb6Message();
            message.AddTlv(requestTlv);
            message.AddTlv(startTlv);

            messenger.SendMessage(message);

            Bb6Tlv rspTlv;
            messenger.WaitForResponse(out rspTlv, 30000);
            VerifyResponse(rspTlv);

            // The challenge bytes are taken from the verified response and returned through the
            // out parameter, for the caller to answer through FinalizeAuthentication.
            ExtractDataFromResponse(rspTlv, out challenge);
        }

        // Send the challenge response in order to get the requested authentication level finalized.
        public void FinalizeAuthentication(byte[] challengeResponse)
        {
            // Only the response bytes are sent and the level is not repeated, so this call pairs
            // with the latest StartAuthentication on the same instance.
            Bb6HostAuthenticationFinalizeTlv finalizeTlv = new Bb6HostAuthenticationFinalizeTlv(challengeResponse);

            Bb6RequestTlv requestTlv = new Bb6RequestTlv(Bb6Command.Authenticate, messenger.GetNextSequenceId());

            Bb6Message message = new Bb6Message();
            message.AddTlv(requestTlv);
            message.AddTlv(finalizeTlv);

            messenger.SendMessage(message);

            Bb6Tlv rspTlv;
            messenger.WaitForResponse(out rspTlv, 30000);
            VerifyResponse(rspTlv);

            // Runs only after VerifyResponse returns, so the completed level changes only at the
            // end of a full start-and-finalize pair.
            authenticationLevelDone = requestingAuthenticationLevel;
        }

	}
}
