/*
 * Wraps a portal's HTTP API with three calls: a status heartbeat, a password change and a password
 * reset. Each public method builds a request URL under the portal base address and hands it to a
 * small per-call handler class. That handler sends the request through the shared
 * IWebRequestHandler, checks the response and maps its numeric status to a result enum. Async
 * variants run the synchronous call on a task and pass the same cancellation token to both the
 * task and the request. Handlers are created fresh per call and hold no state beyond their
 * arguments.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Nokia.CareSuite.PlugIns.SignIn.Internals;

namespace Nokia.CareSuite.PlugIns.SignIn.SupplyChain
{
	internal sealed class SupplyChainApi
	{
		private readonly Uri portalUrl;
		private readonly IWebRequestHandler requestHandler;

		/// <summary>
		/// Both arguments are required; the base URL and handler are kept for every later call.
		/// </summary>
		public SupplyChainApi(Uri portalUrl, IWebRequestHandler requestHandler)
		{
// ReSharper disable UseNullPropagation
			if (portalUrl == null) {
				throw new ArgumentNullException("portalUrl");
			}
			if (requestHandler == null) {
				throw new ArgumentNullException("requestHandler");
			}
// ReSharper restore UseNullPropagation
			this.portalUrl = portalUrl;
			this.requestHandler = requestHandler;
		}

		public HeartbeatResult Heartbeat(string applicationName, CancellationToken cancellationToken = default(CancellationToken))
		{
			Uri requestUrl = GetHeartbeatRequestUrl(applicationName);

			var handler = new HeartbeatApiHandler(requestUrl, this.requestHandler);
			return handler.HandleApi(cancellationToken);
		}

		public Task<HeartbeatResult> HeartbeatAsync(string applicationName, CancellationToken cancellationToken = default(CancellationToken))
		{
			// The token goes to StartNew as well, so a token already cancelled before the task
			// starts yields a cancelled task without sending anything.
			return Task.Factory.StartNew(() => Heartbeat(applicationName, cancellationToken), cancellationToken);
		}

		public SetPasswordResult SetPassword(string userName, string oldPassword, string newPassword, CancellationToken cancellationToken = default(CancellationToken))
		{
			Uri requestUrl = GetSetPasswordRequestUrl();

			var handler = new SetPasswordApiHandler(requestUrl, this.requestHandler, userName, oldPassword, newPassword);
			return handler.HandleApi(cancellationToken);
		}

		public Task<SetPasswordResult> SetPasswordAsync(string userName, string oldPassword, string newPassword, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task<SetPasswordResult>.Factory.StartNew(() => this.SetPassword(
				userName, oldPassword, newPassword, cancellationToken), cancellationToken);
		}

		public ResetPasswordResult ResetPassword(string userName, CancellationToken cancellationToken = default(CancellationToken))
		{
			Uri requestUrl = GetResetPasswordRequestUrl();

			var handler = new ResetPasswordApiHandler(requestUrl, requestHandler, userName);
			return handler.HandleApi(cancellationToken);
		}

		public Task<ResetPasswordResult> ResetPasswordAsync(string userName, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task<ResetPasswordResult>.Factory.StartNew(() => this.ResetPassword(
				userName, cancellationToken), cancellationToken);
		}

		private static Uri EnsureSeparatorChar(Uri uri)
		{
			char lastChar = uri.OriginalString.Last();
			if (lastChar != Path.AltDirectorySeparatorChar) {
				return new Uri(uri.OriginalString + Path.AltDirectorySeparatorChar);
			}
			return uri;
		}

		private Uri GetHeartbeatRequestUrl(string applicationName)
		{
			if (applicationName == null) {
				throw new ArgumentNullException("applicationName");
			}
			// The name is escaped as one path segment, so "My App" becomes "status/My%20App" and a
			// slash in the name cannot add segments.
			string requestPath = "status/" + Uri.EscapeDataString(applicationName);
			return new Uri(EnsureSeparatorChar(portalUrl), requestPath);
		}

		private Uri GetSetPasswordRequestUrl()
		{
			return new Uri(EnsureSeparatorChar(portalUrl), "setpassword/");
		}

		private Uri GetResetPasswordRequestUrl()
		{
			return new Uri(EnsureSeparatorChar(portalUrl), "resetpassword/");
		}

		/// <summary>
		/// Runs a request with no body and only validates the reply: a response that fails
		/// CheckStatusResponse goes to ThrowForInvalidResponse, and an error status goes to
		/// ThrowForStatus. Nothing is returned.
		/// </summary>
		private sealed class DefaultApiHandler
		{
			private readonly Uri requestUrl;
			private readonly IWebRequestHandler requestHandler;

			public DefaultApiHandler(Uri requestUrl, IWebRequestHandler requestHandler)
			{
// ReSharper disable UseNullPropagation
				if (requestUrl == null) {
					throw new ArgumentNullException("requestUrl");
				}
				if (requestHandler == null) {
					throw new ArgumentNullException("requestHandler");
				}
// ReSharper restore UseNullPropagation
				this.requestUrl = requestUrl;
				this.requestHandler = requestHandler;
			}

			public void HandleApi(CancellationToken cancellationToken)
			{
				var apiRequest = new ApiRequest(requestUrl, this.requestHandler);
				using (ApiResponse apiResponse = apiRequest.GetResponse(cancellationToken)) {
					if (!apiResponse.CheckStatusResponse()) {
						apiResponse.ThrowForInvalidResponse();
					}
					ApiStatusResponse statusResponse = apiResponse.GetStatusResponse();
					if (statusResponse.CheckErrorStatus()) {
						statusResponse.ThrowForStatus();
					}
				}
			}
		}

		private sealed class HeartbeatApiHandler
		{
			private readonly Uri requestUrl;
			private readonly IWebRequestHandler requestHandler;

			public HeartbeatApiHandler(Uri requestUrl, IWebRequestHandler requestHandler)
			{
// ReSharper disable UseNullPropagation
				if (requestUrl == null) {
					throw new ArgumentNullException("requestUrl");
				}
				if (requestHandler == null) {
					throw new ArgumentNullException("requestHandler");
				}
// ReSharper restore UseNullPropagation
				this.requestUrl = requestUrl;
				this.requestHandler = requestHandler;
			}

			/// <summary>
			/// Starts from OK and overwrites the code for each status that matches. Because the
			/// checks run in the order 20, 100, 90, 40, a later match replaces an earlier one: if
			/// CheckStatus were true for both 20 and 40, the result would be InvalidPassword. The
			/// message and expiration date are copied whatever the code.
			/// </summary>
			public HeartbeatResult HandleApi(CancellationToken cancellationToken)
			{
				var apiRequest = new ApiRequest(requestUrl, this.requestHandler);
				using (ApiResponse apiResponse = apiRequest.GetResponse(cancellationToken)) {
					if (!apiResponse.CheckStatusResponse()) {
						apiResponse.ThrowForInvalidResponse();
					}
					ApiStatusResponse statusResponse = apiResponse.GetStatusResponse();
					if (statusResponse.CheckErrorStatus()) {
						statusResponse.ThrowForStatus();
					}
					string message = statusResponse.GetMessage();
					DateTime? expirationDate = statusResponse.GetExpirationDate();
					var result = new HeartbeatResult { Code = HeartbeatStatusCode.OK, Message = message, ExpirationDate = expirationDate };
					if (statusResponse.CheckStatus(20)) {
						result.Code = HeartbeatStatusCode.PasswordExpiring;
					}
					if (statusResponse.CheckStatus(100)) {
						result.Code = HeartbeatStatusCode.PasswordExpired;
					}
					if (statusResponse.CheckStatus(90)) {
						result.Code = HeartbeatStatusCode.DefaultPassword;
					}
					if (statusResponse.CheckStatus(40)) {
						result.Code = HeartbeatStatusCode.InvalidPassword;
					}
					return result;
				}
			}
		}

		private sealed class SetPasswordApiHandler
		{
			private readonly Uri requestUrl;
			private readonly IWebRequestHandler requestHandler;
			private readonly string userName;
			private readonly string oldPassword;
			private readonly string newPassword;

			public SetPasswordApiHandler(Uri requestUrl, IWebRequestHandler requestHandler, string userName, string oldPassword, string newPassword)
			{
// ReSharper disable UseNullPropagation
				if (requestUrl == null) {
					throw new ArgumentNullException("requestUrl");
				}
				if (requestHandler == null) {
					throw new ArgumentNullException("requestHandler");
				}
// ReSharper restore UseNullPropagation
				this.requestUrl = requestUrl;
				this.requestHandler = requestHandler;
				this.userName = userName;
				this.oldPassword = oldPassword;
				this.newPassword = newPassword;
			}

			/// <summary>
			/// Posts an XML body and maps the status to a result. Unlike the heartbeat, the first
			/// matching check returns, so the order 30, 50, 40, 70, 80, 120, 110 decides which
			/// result wins, and any status not listed yields OK.
			/// </summary>
			public SetPasswordResult HandleApi(CancellationToken cancellationToken)
			{
				var apiRequest = new ApiRequest(requestUrl, this.requestHandler);
				
				WebRequest webRequest = apiRequest.Request;
				// Method and content type must be set before the request stream is opened, since
				// the request cannot change them afterwards.
				webRequest.Method = "POST";
				webRequest.ContentType = "application/xml";
				// The stream is disposed before GetResponse so the body is complete when the
				// response is requested.
				using (Stream requestStream = apiRequest.GetRequestStream(cancellationToken)) {
					WritePasswordChangeBody(requestStream);
				}

				using (ApiResponse apiResponse = apiRequest.GetResponse(cancellationToken)) {
					if (!apiResponse.CheckStatusResponse()) {
						apiResponse.ThrowForInvalidResponse();
					}
					ApiStatusResponse statusResponse = apiResponse.GetStatusResponse();
					if (statusResponse.CheckErrorStatus()) {
						statusResponse.ThrowForStatus();
					}

					if (statusResponse.CheckStatus(30)) {
						return SetPasswordResult.InvalidUserName;
					}
					if (statusResponse.CheckStatus(50)) {
						return SetPasswordResult.UserNotExternal;
					}
					if (statusResponse.CheckStatus(40)) {
						return SetPasswordResult.InvalidOldPassword;
					}
					if (statusResponse.CheckStatus(70)) {
						return SetPasswordResult.PasswordLocked;
					}
					if (statusResponse.CheckStatus(80)) {
						return SetPasswordResult.PasswordTooWeak;
					}
					if (statusResponse.CheckStatus(120)) {
						return SetPasswordResult.OnOfThreeLastPasswords;
					}
					if (statusResponse.CheckStatus(110)) {
						return SetPasswordResult.PasswordNotAllowed;
					}

					return SetPasswordResult.OK;
				}
			}

			/// <summary>
			/// Writes a single passwordChange element with userName, oldPassword and newPassword
			/// children. The writer escapes the values, and OmitXmlDeclaration keeps the
			/// declaration out even though WriteStartDocument is called.
			/// </summary>
			private void WritePasswordChangeBody(Stream requestStream)
			{
				var xmlWriterSettings = new System.Xml.XmlWriterSettings {
					Indent = true,
					IndentChars = "\t",
					NewLineOnAttributes = true,
					OmitXmlDeclaration = true
				};
				// Disposing the writer flushes it; closing the request stream itself is left to
				// the caller's using block.
				using (var writer = System.Xml.XmlWriter.Create(requestStream, xmlWriterSettings)) {
					writer.WriteStartDocument();
					writer.WriteStartElement("passwordChange");
					writer.WriteElementString("userName", userName);
					writer.WriteElementString("oldPassword", oldPassword);
					writer.WriteElementString("newPassword", newPassword);
					writer.WriteEndElement();
					writer.WriteEndDocument();
				}
			}
		}

		private sealed class ResetPasswordApiHandler
		{
			private readonly Uri requestUrl;
			private readonly IWebRequestHandler requestHandler;
			private readonly string userName;

			public ResetPasswordApiHandler(Uri requestUrl, IWebRequestHandler requestHandler, string userName)
			{
// ReSharper disable UseNullPropagation
				if (requestUrl == null) {
					throw new ArgumentNullException("requestUrl");
				}
				if (requestHandler == null) {
					throw new ArgumentNullException("requestHandler");
				}
// ReSharper restore UseNullPropagation
				this.requestUrl = requestUrl;
				this.requestHandler = requestHandler;
				this.userName = userName;
			}

			/// <summary>
			/// Same flow as setting a password, with only a user name in the body. Status 30 and
			/// status 40 both map to InvalidUserName, 50 maps to UserNotExternal, and any other
			/// status maps to OK.
			/// </summary>
			public ResetPasswordResult HandleApi(CancellationToken cancellationToken)
			{
				var apiRequest = new ApiRequest(requestUrl, this.requestHandler);

				WebRequest webRequest = apiRequest.Request;
				webRequest.Method = "POST";
				webRequest.ContentType = "application/xml";
				using (Stream requestStream = apiRequest.GetRequestStream(cancellationToken)) {
					WritePasswordResetBody(requestStream);
				}

				using (ApiResponse apiResponse = apiRequest.GetResponse(cancellationToken)) {
					if (!apiResponse.CheckStatusResponse()) {
						apiResponse.ThrowForInvalidResponse();
					}
					ApiStatusResponse statusResponse = apiResponse.GetStatusResponse();
					if (statusResponse.CheckErrorStatus()) {
						statusResponse.ThrowForStatus();
					}

					if (statusResponse.CheckStatus(30)) {
						return ResetPasswordResult.InvalidUserName;
					}
					if (statusResponse.CheckStatus(40)) {
						return ResetPasswordResult.InvalidUserName;
					}
					if (statusResponse.CheckStatus(50)) {
						return ResetPasswordResult.UserNotExternal;
					}

					return ResetPasswordResult.OK;
				}
			}

			/// <summary>
			/// Produces a passwordReset element holding one userName child, formatted with the same
			/// writer settings as the password change body.
			/// </summary>
			private void WritePasswordResetBody(Stream requestStream)
			{
				var xmlWriterSettings = new System.Xml.XmlWriterSettings {
					Indent = true,
					IndentChars = "\t",
					NewLineOnAttributes = true,
					OmitXmlDeclaration = true
				};
				using (var writer = System.Xml.XmlWriter.Create(requestStream, xmlWriterSettings)) {
					writer.WriteStartDocument();
					writer.WriteStartElement("passwordReset");
					writer.WriteElementString("userName", userName);
					writer.WriteEndElement();
					writer.WriteEndDocument();
				}
			}
		}
	}
}
