/*
 * Adds a stored session cookie to each HTTP remoting request sent through a dedicated client
 * channel. Register saves the cookie in a static field and, when needed, registers an HTTP client
 * channel whose sink chain runs the SOAP formatter, then this provider's sink, then the transport.
 * The sink copies the cookie into the Cookie header before passing each call on.
 */
namespace Nokia.Enterprise.Repository {
	using System;
	using System.IO;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.Remoting.Channels.Http;

	internal class WebSsoClientChannelSink : System.Runtime.Remoting.Channels.BaseChannelSinkWithProperties, System.Runtime.Remoting.Channels.IClientChannelSink {
		System.Runtime.Remoting.Channels.IClientChannelSink nextSink;
		/// <summary>
		/// Static, so one cookie is shared by all sink instances. Sinks read it on each call, so a
		/// later Register changes the header sent by sinks that already exist.
		/// </summary>
		internal static string sessionCookie;

		public WebSsoClientChannelSink(System.Runtime.Remoting.Channels.IClientChannelSink nextSink) {
			this.nextSink = nextSink;
		}

		public void AsyncProcessRequest(System.Runtime.Remoting.Channels.IClientChannelSinkStack sinkStack, System.Runtime.Remoting.Messaging.IMessage message, System.Runtime.Remoting.Channels.ITransportHeaders headers, Stream stream) {
			// A null or empty cookie leaves the headers untouched; otherwise any existing Cookie
			// header is replaced, not appended to.
			if (!string.IsNullOrEmpty(sessionCookie)) {
				headers["Cookie"] = sessionCookie;
			}
			nextSink.AsyncProcessRequest(sinkStack, message, headers, stream);
		}

		public void AsyncProcessResponse(System.Runtime.Remoting.Channels.IClientResponseChannelSinkStack sinkStack, Object state, System.Runtime.Remoting.Channels.ITransportHeaders headers, Stream stream) {
			sinkStack.AsyncProcessResponse(headers, stream);
		}

		/// <summary>
		/// Returning null lets the formatter build its own request stream instead of using one
		/// supplied by this sink.
		/// </summary>
		public Stream GetRequestStream(System.Runtime.Remoting.Messaging.IMessage msg, System.Runtime.Remoting.Channels.ITransportHeaders headers) {
			return null;
		}

		public void ProcessMessage(System.Runtime.Remoting.Messaging.IMessage message,
																System.Runtime.Remoting.Channels.ITransportHeaders requestHeaders,
																Stream requestStream,
																out System.Runtime.Remoting.Channels.ITransportHeaders responseHeaders,
																out Stream responseStream) {
			// Same cookie handling as the asynchronous path, so synchronous calls carry the
			// identical header.
			if (!string.IsNullOrEmpty(sessionCookie)) {
				requestHeaders["Cookie"] = sessionCookie;
			}
			nextSink.ProcessMessage(message, requestHeaders, requestStream,
						out responseHeaders, out responseStream);
		}

		public System.Runtime.Remoting.Channels.IClientChannelSink NextChannelSink {
			get {
				return nextSink;
			}
		}
	}
	
	internal class WebSsoClientChannelSinkProvider : System.Runtime.Remoting.Channels.IClientChannelSinkProvider {
		private System.Runtime.Remoting.Channels.IClientChannelSinkProvider next;

		public static void Register(string sessionCookie) {
			WebSsoClientChannelSink.sessionCookie = sessionCookie;
			string ChannelName = "WebSsoHttpClientChannel";
			System.Runtime.Remoting.Channels.IChannel clientChannel = null;
			int maxPriority = 1;
			// A channel whose name starts with the prefix, ignoring case, counts as an earlier
			// registration of this channel, and the last such match wins. Every other channel
			// raises maxPriority, which starts at 1.
			foreach (System.Runtime.Remoting.Channels.IChannel channel in System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels) {
				if (channel.ChannelName.StartsWith(ChannelName, StringComparison.CurrentCultureIgnoreCase)) {
					clientChannel = channel;
				} else {
					maxPriority = Math.Max(channel.ChannelPriority, maxPriority);
				}
			}
			// Example: one unrelated channel with priority 5 and no earlier channel gives
			// maxPriority 5, so a new channel is registered with priority 6. On the next call the
			// existing channel's 6 exceeds 5, so nothing is re-registered, although the cookie
			// above is still updated.
			bool reregister = clientChannel == null || clientChannel.ChannelPriority <= maxPriority;
			if (reregister) {
				if (clientChannel != null) {
					// Removes the old channel first, so only the newly registered prefixed channel
					// remains registered afterwards.
					System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(clientChannel);
				}
				System.Collections.IDictionary props = new System.Collections.Hashtable();
				// unique name
				props["name"] = string.Format("{0}-{1}", ChannelName, Guid.NewGuid().ToString("N"));
				// one upper than highest registered client channel
				props["priority"] = (maxPriority + 1);
				System.Runtime.Remoting.Channels.SoapClientFormatterSinkProvider soapSinkProvider = new System.Runtime.Remoting.Channels.SoapClientFormatterSinkProvider();
				// Placing this provider after the formatter means its sink sees serialized
				// requests and their transport headers; the HTTP channel adds its transport
				// provider at the end of this chain.
				soapSinkProvider.Next = new WebSsoClientChannelSinkProvider();
				HttpClientChannel channel = new HttpClientChannel(props, soapSinkProvider);
				// Passing false registers the channel without requiring security on it.
				System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(channel, false);
			}
		}

		/// <summary>
		/// Builds the downstream sink first. If the next provider returns null for this URL, no
		/// sink is created and null is passed back up the chain.
		/// </summary>
		public System.Runtime.Remoting.Channels.IClientChannelSink CreateSink(System.Runtime.Remoting.Channels.IChannelSender channel, string url, Object remoteChannelData) {
			System.Runtime.Remoting.Channels.IClientChannelSink nextSink = null;
			if (next != null) {
				nextSink = next.CreateSink(channel, url, remoteChannelData);
				if (nextSink == null) {
					return null;
				}
			}
			return new WebSsoClientChannelSink(nextSink);
		}

		public System.Runtime.Remoting.Channels.IClientChannelSinkProvider Next {
			get { return next; }
			set { next = value; }
		}
	}
}
