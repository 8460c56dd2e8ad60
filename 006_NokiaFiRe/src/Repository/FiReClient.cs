namespace Nokia.FiRe.Repository.ServiceModel
{
	using System;
	using System.Net;
	using System.Web.Services.Protocols;
	using Nokia.FiRe.Repository.Exceptions;
	using Nokia.FiRe.Repository.ServiceModel;
	using Nokia.Enterprise.Repository;

	/// <summary>
	/// A small portion of the FIREWebService wrapper interface.
	/// </summary>
	internal class FiReClient : IDisposable
	{
		readonly ServerAccessProperties serverAccessProperties;
		readonly Int32 timeout;
		String fireSessionId;
		FiReSoapClient fireSoapClient;
		Cookie webSsoCookie;

		public FiReClient(ServerAccessProperties serverAccessProperties)
		{
			this.serverAccessProperties = serverAccessProperties;
			this.timeout = 60000;
		}

		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Asks server to download a Version 2 install packet which contains all the needed files for installation.
		/// </summary>
		/// <param name="packetId">
		/// The packet ID to query.
		/// </param>
		/// <param name="packet">
		/// The packet.
		/// </param>
		public void GetInstallPacket(Int64 packetId, out ServiceModel.InstallPacket packet)
		{
			this.CheckLogin();
			try
			{
				packet = this.fireSoapClient.GetInstallPacket(this.fireSessionId, packetId);
				packet.installPacketID = packetId;
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server to get latest Version 4 install packet which contains all the needed files for installation.
		/// </summary>
		/// <param name="applicationId">
		/// The application ID.
		/// </param>
		/// <param name="installPacket">
		/// The install packet.
		/// </param>
		public void GetLatestInstallPacket(Int32 applicationId, out ServiceModel.InstallPacket4 installPacket)
		{
			this.CheckLogin();
			try
			{
				installPacket = this.fireSoapClient.GetLatestInstallPacket(this.fireSessionId, applicationId);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server for install packet id's for an application.
		/// </summary>
		/// <param name="applicationId">
		/// The application ID.
		/// </param>
		/// <param name="packetIds">
		/// The packet ids.
		/// </param>
		public void GetInstallPacketList(Int32 applicationId, out Int64[] packetIds)
		{
			this.CheckLogin();
			try
			{
				packetIds = this.fireSoapClient.GetInstallPacketList(this.fireSessionId, applicationId);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server to get list of all latest variants from product type/product code.
		/// </summary>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="productCode">
		/// The product code.
		/// </param>
		/// <param name="includeAllSwVersions">
		/// True to include all software versions.
		/// </param>
		/// <param name="certificateInfo">
		/// The certificate info.
		/// </param>
		/// <param name="includeFileList">
		/// The include file list.
		/// </param>
		/// <param name="variants">
		/// The variants.
		/// </param>
		public void GetListOfAllLatestVariants(String productType, String productCode, Int32 includeAllSwVersions, String certificateInfo, Int32 includeFileList, out Variant5[] variants)
		{
			this.CheckLogin();
			try
			{
				variants = this.fireSoapClient.GetListOfAllLatestVariants(this.fireSessionId, productType, productCode, includeAllSwVersions, certificateInfo, includeFileList);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server to get list of all latest variants from product type/product code.
		/// </summary>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="productCode">
		/// The product code.
		/// </param>
		/// <param name="includeAllSwVersions">
		/// True to include all software versions.
		/// </param>
		/// <param name="certificateInfo">
		/// The certificate info.
		/// </param>
		/// <param name="includeFileList">
		/// The include file list.
		/// </param>
		/// <param name="variants">
		/// The variants.
		/// </param>
		public void GetListOfAllLatestVariants2(String productType, String productCode, Int32 includeAllSwVersions, String certificateInfo, Int32 includeFileList, out Variant6[] variants)
		{
			this.CheckLogin();
			try
			{
				variants = this.fireSoapClient.GetListOfAllLatestVariants2(this.fireSessionId, productType, productCode, includeAllSwVersions, certificateInfo, includeFileList);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server for list of all product codes for the given product type.
		/// </summary>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="productCodes">
		/// The product codes.
		/// </param>
		public void GetListOfAllProductCodes(String productType, out String[] productCodes)
		{
			this.CheckLogin();
			try
			{
				productCodes = this.fireSoapClient.GetListOfAllProductCodes(this.fireSessionId, productType);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server for list of all software versions for the given product type.
		/// </summary>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="softwareVersions">
		/// The software versions.
		/// </param>
		public void GetListOfAllSoftwareVersions(String productType, out String[] softwareVersions)
		{
			this.CheckLogin();
			try
			{
				softwareVersions = this.fireSoapClient.GetListOfAllSWVersions(this.fireSessionId, productType);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server for list of all variants for the given product type and software version.
		/// </summary>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="softwareVersion">
		/// The software version.
		/// </param>
		/// <param name="certificateInfo">
		/// The certificate info.
		/// </param>
		/// <param name="variants">
		/// The variants.
		/// </param>
		public void GetListOfAllVariants(String productType, String softwareVersion, String certificateInfo, out Variant4[] variants)
		{
			this.CheckLogin();
			try
			{
				variants = this.fireSoapClient.GetListOfAllVariants(this.fireSessionId, productType, softwareVersion, certificateInfo);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server for list of all product codes for the given product type and software version.
		/// </summary>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="softwareVersion">
		/// The software version.
		/// </param>
		/// <param name="productCodes">
		/// The product codes.
		/// </param>
		public void GetListOfProductCodes(String productType, String softwareVersion, out String[] productCodes)
		{
			this.CheckLogin();
			try
			{
				productCodes = this.fireSoapClient.GetListOfProductCodes(this.fireSessionId, productType, softwareVersion);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server for list of all software versions for the given product code and product type.
		/// </summary>
		/// <param name="productCode">
		/// The product code.
		/// </param>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="softwareVersions">
		/// The software versions.
		/// </param>
		public void GetListOfSoftwareVersions(String productCode, String productType, out String[] softwareVersions)
		{
			this.CheckLogin();
			try
			{
				softwareVersions = this.fireSoapClient.GetListOfSWVersions(this.fireSessionId, productCode, productType);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server for list of all software versions for the given product code and product type.
		/// </summary>
		/// <param name="productCode">
		/// The product code.
		/// </param>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="certificateInfo">
		/// The certificate information.
		/// </param>
		/// <param name="softwareVersions">
		/// The software versions.
		/// </param>
		public void GetListOfSoftwareVersionsWithVariants(String productCode, String productType, String certificateInfo, out VariantPackageVersion[] softwareVersions)
		{
			this.CheckLogin();
			try
			{
				softwareVersions = this.fireSoapClient.GetListOfSWVersions3(this.fireSessionId, productCode, productType, certificateInfo);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server to get a Version 2 file list for configuration purposes (like what theme to use).
		/// </summary>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="files">
		/// The configuration files.
		/// </param>
		/// <exception cref="NotSupportedException">
		/// Exception is thrown if this method is not supported by the server.
		/// </exception>
		public void GetProductConfigFileList(String productType, out ServiceModel.File[] files)
		{
			this.CheckLogin();
			try
			{
				files = this.fireSoapClient.GetProductConfigFileList(this.fireSessionId, productType);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}

		/// <summary>
		/// Asks server to get a Version 5 file list for configuration purposes (like what theme to use or what kind of aniamtions or other files).
		/// </summary>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="fileTypeFilter">
		/// Filters files returned by type of the file.
		/// </param>
		/// <param name="files">
		/// The configuration files.
		/// </param>
		/// <exception cref="InvalidOperationException">Exception is thrown if user has not logged in.</exception>
		/// <exception cref="SoapException" />
		/// <exception cref="NotSupportedException">
		/// Exception is thrown if this method is not supported by the server.
		/// </exception>
		public void GetProductConfigFileList5(string productType, int fileTypeFilter, out ServiceModel.File5[] files)
		{
			this.CheckLogin();
			try
			{
				files = this.fireSoapClient.GetProductConfigFileList5(this.fireSessionId, productType, fileTypeFilter);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}

		/// <summary>
		/// Asks server for product list based on the product type and server login credentials.
		/// </summary>
		/// <param name="productType">
		/// Type of the product, such as 'RM'.
		/// </param>
		/// <param name="products">
		/// The products.
		/// </param>
		public void GetProductList(String productType, out Product[] products)
		{
			this.CheckLogin();
			try
			{
				products = this.fireSoapClient.GetProductList(this.fireSessionId, productType);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server for the Version 2 variants of a release.
		/// </summary>
		/// <param name="releaseId">
		/// The release ID.
		/// </param>
		/// <param name="variants">
		/// The variants.
		/// </param>
		public void GetReleaseVariants(Int64 releaseId, out Variant[] variants)
		{
			this.CheckLogin();
			try
			{
				variants = this.fireSoapClient.GetReleaseVariants(this.fireSessionId, releaseId);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server for release info for given product id.
		/// </summary>
		/// <param name="productId">
		/// The product Id.
		/// </param>
		/// <param name="releases">
		/// The releases.
		/// </param>
		public void GetReleasesForProduct(Int64 productId, out Release[] releases)
		{
			this.CheckLogin();
			try
			{
				releases = this.fireSoapClient.GetReleasesForProduct(this.fireSessionId, productId);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server to get a Version 2 variant.
		/// </summary>
		/// <param name="productCode">
		/// The product code.
		/// </param>
		/// <param name="var">
		/// The variant.
		/// </param>
		public void GetVariant(String productCode, out Variant var)
		{
			this.CheckLogin();
			try
			{
				var = this.fireSoapClient.GetVariant(this.fireSessionId, productCode);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}

		/// <summary>
		/// Gets the Version 2 variant.
		/// </summary>
		/// <param name="productCode">
		/// The product code.
		/// </param>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="var">
		/// The variant.
		/// </param>
		public void GetVariant2(String productCode, String productType, out Variant var)
		{
			this.CheckLogin();
			try
			{
				var = this.fireSoapClient.GetVariant2(this.fireSessionId, productCode, productType);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server to get a Version 2 variant for a software version.
		/// </summary>
		/// <param name="productCode">
		/// The product code.
		/// </param>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="swVersion">
		/// The software version.
		/// </param>
		/// <param name="var">
		/// The variant.
		/// </param>
		public void GetVariant3(String productCode, String productType, String swVersion, out Variant var)
		{
			this.CheckLogin();
			try
			{
				var = this.fireSoapClient.GetVariant3(this.fireSessionId, productCode, productType, swVersion);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Asks server to get a latest version 4 variant for the given product code, product type and software version.
		/// </summary>
		/// <param name="productCode">
		/// The product code.
		/// </param>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="swVersion">
		/// The software version.
		/// </param>
		/// <param name="certificateInfo">
		/// The certificate information.
		/// </param>
		/// <param name="var">
		/// The variant.
		/// </param>
		public void GetVariant4(String productCode, String productType, String swVersion, String certificateInfo, out Variant4 var)
		{
			this.CheckLogin();
			try
			{
				var = this.fireSoapClient.GetVariant4(this.fireSessionId, productCode, productType, swVersion, certificateInfo);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}

		/// <summary>
		/// Asks server to get a variant for the given product code, product type, software version and variant version.
		/// </summary>
		/// <param name="productCode">
		/// The product code.
		/// </param>
		/// <param name="productType">
		/// Type of the product.
		/// </param>
		/// <param name="swVersion">
		/// The software version.
		/// </param>
		/// <param name="variantVersion">
		/// The variant version.
		/// </param>
		/// <param name="certificateInfo">
		/// The certificate information.
		/// </param>
		/// <param name="var">
		/// The variant.
		/// </param>
		public void GetVariant5(String productCode, String productType, String swVersion, String variantVersion, String certificateInfo, out Variant6 var)
		{
			this.CheckLogin();
			try
			{
				var = this.fireSoapClient.GetVariant5(this.fireSessionId, productCode, productType, swVersion, certificateInfo, variantVersion);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Attempts to login to the server using the user credentials.
		/// </summary>
		/// <returns>
		/// Session ID.
		/// </returns>
		public String Login()
		{
			var serverConfiguration = this.serverAccessProperties.ServerConfiguration;
			this.fireSessionId = this.serverAccessProperties.AuthenticationData.SessionId;
			this.webSsoCookie = this.serverAccessProperties.AuthenticationData.Cookie;
			if (this.fireSoapClient != null) this.fireSoapClient.Dispose();
			this.fireSoapClient = new ServiceModel.FiReSoapClient(serverConfiguration.RepositoryUrl, serverAccessProperties.Proxy) { AllowAutoRedirect = true, Timeout = this.timeout };
			if (this.webSsoCookie != null)
			{
				var cookies = new CookieContainer();
				cookies.Add(this.webSsoCookie);
				this.fireSoapClient.CookieContainer = cookies;
			}

			return this.fireSessionId;
		}
		
		/// <summary>
		/// Does the logout mechanics without notifying the server about it.
		/// </summary>
		/// <remarks>
		/// FIR server is a stateless SOAP server so Logout is not required and not implemented in FIR-server.
		/// </remarks>
		public void Logout()
		{
			this.fireSessionId = null;
			if (this.fireSoapClient != null) this.fireSoapClient.Dispose();
			this.fireSoapClient = null;
		}
		
		/// <summary>
		/// Reports update status from the specified arguments.
		/// </summary>
		/// <param name="args">
		/// The report status arguments.
		/// </param>
		/// <param name="Status">
		/// The report message.
		/// </param>
		public void ReportUpdateStatus3(ReportStatusArgs args, out ReportMessage3 Status)
		{
			this.CheckLogin();
			try
			{
				Status = this.fireSoapClient.ReportUpdateStatus3(fireSessionId, args.OmsiModuleSessionId, args.UserSiteLanguageID, args.TimeStamp, args.IP, args.ApplicationName, args.ApplicationVersion, args.ApplicationVendorName, args.ProductType, args.ProductCode, args.BasicProductCode, args.HwId, args.Imei, args.Imsi, args.ActionDescription, args.FlashDevice, args.Duration, args.DownloadDuration, args.UpdateDuration, args.FirmwareVersionOld, args.FirmwareVersionNew, args.FwGrading, args.RdInfo, args.CurrentMode, args.TargetMode, args.LanguagePackageOld, args.LanguagePackageNew, args.Uri, args.UriDescription, args.ApiError, args.ApiErrorText, args.DebugField, args.Ext1, args.Ext2, args.Ext3);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		/// <summary>
		/// Reports an update status.
		/// </summary>
		/// <param name="parameters">
		/// The report status4 parameters.
		/// </param>
		/// <param name="Status">
		/// The status.
		/// </param>
		public void ReportUpdateStatus4(ReportStatus4Parameters parameters, out ReportMessage4 Status)
		{
			this.CheckLogin();
			try
			{
				Status = this.fireSoapClient.ReportUpdateStatus4(
					this.fireSessionId, parameters.OmsiModuleSessionId, parameters.UserSiteLanguageID, parameters.TimeStamp, parameters.IP, parameters.ApplicationName, parameters.ApplicationVersion, parameters.ApplicationVendorName, parameters.ProductType, parameters.ProductCode, parameters.BasicProductCode, parameters.HwId, parameters.Imei, parameters.Imsi, parameters.ActionDescription, parameters.FlashDevice, parameters.Duration, parameters.DownloadDuration, parameters.UpdateDuration, parameters.FirmwareVersionOld, parameters.FirmwareVersionNew, parameters.FwGrading, parameters.RdInfo, parameters.CurrentMode, parameters.TargetMode, parameters.LanguagePackageOld, parameters.LanguagePackageNew, parameters.Uri, parameters.UriDescription, parameters.ApiError, parameters.ApiErrorText, parameters.DebugField, parameters.Ext1, parameters.Ext2, parameters.Ext3, parameters.Ext4, parameters.Ext5, parameters.Ext6, parameters.Ext7, parameters.Ext8, parameters.Ext9, parameters.ServiceLayerInfo, parameters.SystemInfo, parameters.FlashDeviceInfo);
			}
			catch (SoapException ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
			catch (ArgumentException ex)
			{
				throw GetMethodNotSupportedException(ex);
			}
			catch (Exception ex)
			{
				CheckForKnownExceptions(ex);
				throw;
			}
		}
		
		protected virtual void Dispose(Boolean disposing)
		{
			if (disposing && fireSoapClient != null)
			{
				fireSoapClient.Dispose();
			}
		}
		
		static NotSupportedException GetMethodNotSupportedException(ArgumentException ex)
		{
			return new NotSupportedException("The method is not supported by the server.", ex);
		}

		void CheckForKnownExceptions(SoapException ex)
		{
			if (ex.Message.Contains("com.nokia.posti.server.caresuite.webservice.UnauthorizedFault") || ex.Message.Contains("Web Single Sign-On Login Page"))
			{
				throw new UnauthorizedAccessException("Access is denied. Verify credentials.", ex);
			}

			if (ex.Message.Contains("com.nokia.posti.server.caresuite.webservice.ProductCodeNotFoundFault") || ex.Message.Contains("com.nokia.posti.server.caresuite.webservice.ProductTypeNotFoundFault"))
			{
				throw new VariantPackageNotFoundException("The variant package was not found on the server.", ex);
			}
		}
		
		void CheckForKnownExceptions(Exception ex)
		{
			if (ex.Message.Contains("SiteMinder"))
			{
				throw new UnauthorizedAccessException("Access is denied. Verify credentials.", ex);
			}
		}

		void CheckLogin()
		{
			if (string.IsNullOrEmpty(this.fireSessionId))
			{
				throw new InvalidOperationException("Login first.");
			}
		}
	}
}
