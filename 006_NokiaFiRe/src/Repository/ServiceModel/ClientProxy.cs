namespace Nokia.FiRe.Repository.ServiceModel
{
	using System.CodeDom.Compiler;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.Xml.Serialization;
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetInstallPacket4CompletedEventHandler(object sender, GetInstallPacket4CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetInstallPacketCompletedEventHandler(object sender, GetInstallPacketCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetInstallPacketListCompletedEventHandler(object sender, GetInstallPacketListCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetLatestInstallPacketCompletedEventHandler(object sender, GetLatestInstallPacketCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetLatestVariantCompletedEventHandler(object sender, GetLatestVariantCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetListOfAllLatestVariants2CompletedEventHandler(object sender, GetListOfAllLatestVariants2CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetListOfAllLatestVariantsCompletedEventHandler(object sender, GetListOfAllLatestVariantsCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetListOfAllProductCodesCompletedEventHandler(object sender, GetListOfAllProductCodesCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetListOfAllSWVersionsCompletedEventHandler(object sender, GetListOfAllSWVersionsCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetListOfAllVariantsCompletedEventHandler(object sender, GetListOfAllVariantsCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetListOfProductCodesCompletedEventHandler(object sender, GetListOfProductCodesCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetListOfSWVersions2CompletedEventHandler(object sender, GetListOfSWVersions2CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetListOfSWVersions3CompletedEventHandler(object sender, GetListOfSWVersions3CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetListOfSWVersionsCompletedEventHandler(object sender, GetListOfSWVersionsCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetProductConfigFileList4CompletedEventHandler(object sender, GetProductConfigFileList4CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetProductConfigFileList5CompletedEventHandler(object sender, GetProductConfigFileList5CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetProductConfigFileListCompletedEventHandler(object sender, GetProductConfigFileListCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetProductList4CompletedEventHandler(object sender, GetProductList4CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetProductListCompletedEventHandler(object sender, GetProductListCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetProductTypeCompletedEventHandler(object sender, GetProductTypeCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetReleaseVariantsCompletedEventHandler(object sender, GetReleaseVariantsCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetReleasesForProductCompletedEventHandler(object sender, GetReleasesForProductCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetVariant2CompletedEventHandler(object sender, GetVariant2CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetVariant3CompletedEventHandler(object sender, GetVariant3CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetVariant4CompletedEventHandler(object sender, GetVariant4CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetVariant5CompletedEventHandler(object sender, GetVariant5CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void GetVariantCompletedEventHandler(object sender, GetVariantCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void ReportUpdateStatus2CompletedEventHandler(object sender, ReportUpdateStatus2CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void ReportUpdateStatus3CompletedEventHandler(object sender, ReportUpdateStatus3CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void ReportUpdateStatus4CompletedEventHandler(object sender, ReportUpdateStatus4CompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void ReportUpdateStatusCompletedEventHandler(object sender, ReportUpdateStatusCompletedEventArgs e);
	
	/// <remarks/>
	[GeneratedCode("wsdl", "4.0.30319.1")]
	public delegate void uriDescriptionValidateCompletedEventHandler(object sender, uriDescriptionValidateCompletedEventArgs e);
}
