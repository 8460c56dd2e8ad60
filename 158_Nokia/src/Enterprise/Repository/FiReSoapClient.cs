/*
 * Defines a SOAP remoting client proxy for a repository web service, along with the serializable
 * data classes its calls return. Constructing the client normalizes the URL, binds the proxy to it
 * and preloads the SOAP type mappings of every data class. After that, each public method forwards
 * its arguments through the transparent proxy _tp, which sends them as a SOAP request and fills
 * the out parameter from the response. The returned types nest: Variant, Product, Release and
 * InstallPacket carry File arrays, while Variant4 carries File4 entries and a VariantVersion that
 * holds Version entries.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Services;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Metadata;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace Nokia.Enterprise.Repository {
	/// <summary>
	/// SoapType sets the XML element and type names the formatter uses for this proxy type. Each
	/// method below only casts _tp to this class and calls the same method, so the call travels
	/// through the remoting proxy rather than recursing. Its SoapMethod attribute names the
	/// response element and the result element, and the out parameter receives the decoded value.
	/// </summary>
	[SoapType(XmlElementName = "POSTI_CareSuite_InterfacePort", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", XmlTypeName = "POSTI_CareSuite_InterfacePort", XmlTypeNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl"), System.Runtime.InteropServices.ComVisible(true)]
	internal class FiReSoapClient: RemotingClientProxy {
		/// <summary>
		/// The constructor must finish before any method is called, because every forwarding method
		/// depends on the proxy it configures.
		/// </summary>
		public FiReSoapClient(string Url) {
			// Uri parsing rejects relative or malformed addresses with UriFormatException and
			// returns the absolute, escaped form; for example, a space in the path comes back as
			// %20. The parameter is reassigned, so the proxy binds to the normalized string.
			Url = new Uri(Url).AbsoluteUri;
			// Binds this proxy type to the URL, which sets up the transparent proxy _tp that the
			// forwarding methods cast and call.
			this.ConfigureProxy(this.GetType(), Url);
			// Registers the XML names from each class's SoapType attribute so the SOAP formatter
			// can map response elements back to these classes. All eleven data classes in this
			// file are listed, and a new type returned by the service needs a matching PreLoad
			// here.
			SoapServices.PreLoad(typeof(File));
			SoapServices.PreLoad(typeof(File4));
			SoapServices.PreLoad(typeof(File5));
			SoapServices.PreLoad(typeof(InstallPacket));
			SoapServices.PreLoad(typeof(Product));
			SoapServices.PreLoad(typeof(Release));
			SoapServices.PreLoad(typeof(Variant));
			SoapServices.PreLoad(typeof(Variant4));
			// Version resolves to the class in this namespace, not System.Version, because types
			// in the enclosing namespace take precedence over those imported by a using directive.
			SoapServices.PreLoad(typeof(Version));
			SoapServices.PreLoad(typeof(VariantVersion));
			SoapServices.PreLoad(typeof(ReportMessage3));
		}

		// GetVariant
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetVariantResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetVariant(string @string, string string0, out Variant Var) {
			((FiReSoapClient)this._tp).GetVariant(@string, string0, out Var);
		}

		// GetVariant2
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetVariant2Response", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetVariant2(string @string, string string0, string string1, out Variant Var) {
			((FiReSoapClient)this._tp).GetVariant2(@string, string0, string1, out Var);
		}

		// GetVariant3
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetVariant3Response", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetVariant3(string @string, string string0, string string1, string string2, out Variant Var) {
			((FiReSoapClient)this._tp).GetVariant3(@string, string0, string1, string2, out Var);
		}

		// GetVariant4
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetVariant4Response", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetVariant4(string @string, string string0, string string1, string string2, string string3, out Variant4 Var) {
			((FiReSoapClient)this._tp).GetVariant4(@string, string0, string1, string2, string3, out Var);
		}

		// GetProductList
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetProductListResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetProductList(string @string, string string0, out Product[] result) {
			((FiReSoapClient)this._tp).GetProductList(@string, string0, out result);
		}

		// GetReleasesForProduct
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetReleasesForProductResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetReleasesForProduct(string @string, long longVal, out Release[] Releases) {
			((FiReSoapClient)this._tp).GetReleasesForProduct(@string, longVal, out Releases);
		}

		// GetReleaseVariants
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetReleaseVariantsResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetReleaseVariants(string @string, long longVal, out Variant[] Variants) {
			((FiReSoapClient)this._tp).GetReleaseVariants(@string, longVal, out Variants);
		}

		// GetInstallPacketList
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetInstallPacketListResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetInstallPacketList(string @string, System.Int32 intVal, out long[] Packets) {
			((FiReSoapClient)this._tp).GetInstallPacketList(@string, intVal, out Packets);
		}

		// GetInstallPacket
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetInstallPacketResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetInstallPacket(string @string, long longVal, out InstallPacket Packet) {
			((FiReSoapClient)this._tp).GetInstallPacket(@string, longVal, out Packet);
		}

		// GetListOfSWVersions
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetListOfSWVersionsResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetListOfSWVersions(string @string, string string0, string string1, out string[] result) {
			((FiReSoapClient)this._tp).GetListOfSWVersions(@string, string0, string1, out result);
		}

		// GetListOfAllSWVersions
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetListOfAllSWVersionsResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetListOfAllSWVersions(string @string, string string0, out string[] result) {
			((FiReSoapClient)this._tp).GetListOfAllSWVersions(@string, string0, out result);
		}

		// GetListOfProductCodes
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetListOfProductCodesResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetListOfProductCodes(string @string, string string0, string string1, out string[] result) {
			((FiReSoapClient)this._tp).GetListOfProductCodes(@string, string0, string1, out result);
		}

		// GetListOfAllProductCodes
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetListOfAllProductCodesResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetListOfAllProductCodes(string @string, string string0, out string[] result) {
			((FiReSoapClient)this._tp).GetListOfAllProductCodes(@string, string0, out result);
		}

		// GetProductConfigFileList
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetProductConfigFileListResponse", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetProductConfigFileList(string @string, string string0, out File[] Files) {
			((FiReSoapClient)this._tp).GetProductConfigFileList(@string, string0, out Files);
		}

		// GetProductConfigFileList5
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetProductConfigFileList5Response", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetProductConfigFileList5(string @string, string string0, System.Int32 intVal, out File5[] Files) {
			((FiReSoapClient)this._tp).GetProductConfigFileList5(@string, string0, intVal, out Files);
		}

		// GetListOfAllVariants
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "GetListOfAllVariants", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void GetListOfAllVariants(string @string, string string0, string string1, string string2, out Variant4[] result) {
			((FiReSoapClient)this._tp).GetListOfAllVariants(@string, string0, string1, string2, out result);
		}

		// ReportUpdateStatus3
		[SoapMethod(SoapAction = "", ResponseXmlElementName = "ReportUpdateStatus3Response", ReturnXmlElementName = "result", XmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl", ResponseXmlNamespace = "http://www.care-suite.example/POSTI_CareSuite_Interface.wsdl")]
		public void ReportUpdateStatus3(string @string, string string0, string string1, long longVal, string string2, string string3, string string4, string string5, string string6, string string7, string string8, string string9, string string10, string string11, string string12, string string13, long longVal0, long longVal1, long longVal2, string string14, string string15, string string16, string string17, string string18, string string19, string string20, string string21, long longVal3, string string22, string string23, string string24, string string25, string string26, string string27, string string28, out ReportMessage3 Status) {
			((FiReSoapClient)this._tp).ReportUpdateStatus3(@string, string0, string1, longVal, string2, string3, string4, string5, string6, string7, string8, string9, string10, string11, string12, string13, longVal0, longVal1, longVal2, string14, string15, string16, string17, string18, string19, string20, string21, longVal3, string22, string23, string24, string25, string26, string27, string28, out Status);
		}
	}

	/// <summary>
	/// Basic file entry carried by Variant, Product, Release and InstallPacket results. The
	/// formatter matches response elements to these public fields by name, so renaming a field
	/// breaks deserialization of that value.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "File", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "File", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class File {
		[SoapField(Embedded = true)]
		public string fileName;

		[SoapField(Embedded = true)]
		public string relativePath;

		/// <summary>
		/// Held as a long, so sizes beyond the int range still fit.
		/// </summary>
		[SoapField(Embedded = true)]
		public long fileSize;

		[SoapField(Embedded = true)]
		public string downloadURL;
	}

	/// <summary>
	/// Has the same four fields as File plus checksum and checksumType. File4 does not derive from
	/// File, so code that handles both kinds must copy fields rather than cast between them.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "File4", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "File4", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class File4 {
		[SoapField(Embedded = true)]
		public string fileName;

		[SoapField(Embedded = true)]
		public string relativePath;

		[SoapField(Embedded = true)]
		public long fileSize;

		[SoapField(Embedded = true)]
		public string downloadURL;

		/// <summary>
		/// Kept exactly as the service sends it; nothing in this file compares it against file
		/// contents.
		/// </summary>
		[SoapField(Embedded = true)]
		public string checksum;

		[SoapField(Embedded = true)]
		public int checksumType;
	}

	/// <summary>
	/// Extends the File4 field set with fileType and is returned by GetProductConfigFileList5. Like
	/// File4, it repeats the fields instead of inheriting them.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "File5", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "File5", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class File5 {
		[SoapField(Embedded = true)]
		public string fileName;

		[SoapField(Embedded = true)]
		public string relativePath;

		[SoapField(Embedded = true)]
		public long fileSize;

		[SoapField(Embedded = true)]
		public string downloadURL;

		[SoapField(Embedded = true)]
		public string checksum;

		[SoapField(Embedded = true)]
		public int checksumType;

		[SoapField(Embedded = true)]
		public int fileType;
	}

	/// <summary>
	/// Returned by GetVariant, GetVariant2 and GetVariant3, and as array elements by
	/// GetReleaseVariants; its files are plain File entries without checksums.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "Variant", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "Variant", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class Variant {
		[SoapField(Embedded = true)]
		public long variantID;

		[SoapField(Embedded = true)]
		public string name;

		[SoapField(Embedded = true)]
		public string productCode;

		[SoapField(Embedded = true)]
		public File[] files;

		/// <summary>
		/// The SuppressMessage attribute only silences code-analysis rule CA1823 for this field; it
		/// has no effect on SOAP serialization.
		/// </summary>
		[SoapField(Embedded = true), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Scope="member", Target="flashCompoundFileWhenUDBEnabled")]
		public bool flashCompoundFileWhenUDBEnabled;

		/// <summary>
		/// Same suppression as the field above; within this file the value is set only by
		/// deserializing a response.
		/// </summary>
		[SoapField(Embedded = true), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Scope="member", Target="flashCompoundFileWhenUDBDisabled")]
		public bool flashCompoundFileWhenUDBDisabled;
	}

	/// <summary>
	/// Returned by GetVariant4, and as array elements by GetListOfAllVariants. Unlike Variant, it
	/// carries File4 entries and a nested VariantVersion, and it has no flash flags.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "Variant4", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "Variant4", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class Variant4 {
		[SoapField(Embedded = true)]
		public long variantID;

		[SoapField(Embedded = true)]
		public string name;

		[SoapField(Embedded = true)]
		public string productCode;

		/// <summary>
		/// Uses File4, so each entry also carries a checksum and its type code.
		/// </summary>
		[SoapField(Embedded = true)]
		public File4[] files;

		[SoapField(Embedded = true)]
		public VariantVersion variantVersion;
	}

	/// <summary>
	/// Pairs a numeric id with a version string; in this file it appears only inside
	/// VariantVersion.versions.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "Version", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "Version", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class Version {
		[SoapField(Embedded = true)]
		public long versionID;

		[SoapField(Embedded = true)]
		public string version;
	}

	/// <summary>
	/// Nested in Variant4; ties a software version string and a certificate id to a list of Version
	/// entries.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "VariantVersion", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "VariantVersion", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class VariantVersion {
		[SoapField(Embedded = true)]
		public string swVersion;

		[SoapField(Embedded = true)]
		public long certificateID;

		[SoapField(Embedded = true)]
		public Version[] versions;
	}

	/// <summary>
	/// Element type of the GetProductList result. Its policy fields are plain ints that are passed
	/// through unchanged, and no enum in this file gives them names.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "Product", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "Product", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class Product {
		[SoapField(Embedded = true)]
		public long productID;

		[SoapField(Embedded = true)]
		public string productType;

		[SoapField(Embedded = true)]
		public string marketName;

		/// <summary>
		/// SoapBase64Binary carries the image bytes as base64 text in the XML; read them as a byte
		/// array through its Value property.
		/// </summary>
		[SoapField(Embedded = true)]
		public SoapBase64Binary image;

		[SoapField(Embedded = true)]
		public string corePlatform;

		[SoapField(Embedded = true)]
		public bool turnOnBeforeFactorySet;

		/// <summary>
		/// A single string, not an array, so any splitting into separate sequences is left to the
		/// caller.
		/// </summary>
		[SoapField(Embedded = true)]
		public string supportedFlashSequences;

		[SoapField(Embedded = true)]
		public int PPMFilePolicy;

		[SoapField(Embedded = true)]
		public int contentFilePolicy;

		[SoapField(Embedded = true)]
		public int variantFilePolicy;

		[SoapField(Embedded = true)]
		public int userDataBackupPolicy;

		[SoapField(Embedded = true)]
		public File[] files;
	}

	/// <summary>
	/// Element type of the GetReleasesForProduct result.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "Release", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "Release", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class Release {
		[SoapField(Embedded = true)]
		public long releaseID;

		[SoapField(Embedded = true)]
		public string version;

		[SoapField(Embedded = true)]
		public File[] files;
	}

	/// <summary>
	/// Returned by GetInstallPacket, with its files as plain File entries.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "InstallPacket", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "InstallPacket", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class InstallPacket {
		[SoapField(Embedded = true)]
		public long installPacketID;

		[SoapField(Embedded = true)]
		public long applicationID;

		[SoapField(Embedded = true)]
		public string version;

		[SoapField(Embedded = true)]
		public string description;

		[SoapField(Embedded = true)]
		public File[] files;
	}

	/// <summary>
	/// Out value of ReportUpdateStatus3: status is an int code and transactionID a long, and
	/// neither is interpreted in this file.
	/// </summary>
	[Serializable, SoapType(XmlElementName = "ReportMessage3", XmlNamespace = "http://repository.example/server/caresuite/webservice/types", XmlTypeName = "ReportMessage3", XmlTypeNamespace = "http://repository.example/server/caresuite/webservice/types"), System.Runtime.InteropServices.ComVisible(true)]
	internal class ReportMessage3 {
		[SoapField(Embedded = true)]
		public int status;

		[SoapField(Embedded = true)]
		public long transactionID;
	}
}
