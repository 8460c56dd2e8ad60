/*
 * Carries a status value and a transaction ID as a SOAP-serializable record in the service's types
 * namespace.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Metadata;

namespace Nokia.Enterprise.Repository
{
	[Serializable]
	[ComVisible( true )]
	[SoapType( XmlElementName = "ReportMessage4",
		XmlNamespace = "http://services.example/server/caresuite/webservice/types",
		XmlTypeName = "ReportMessage4",
		XmlTypeNamespace = "http://services.example/server/caresuite/webservice/types" )]
	internal class ReportMessage4
	{
		/// <summary>
		/// Embedded nests each field inside the ReportMessage4 element during SOAP serialization.
		/// </summary>
		[SoapFieldAttribute( Embedded = true )]
		public Int32 status;

		[SoapFieldAttribute( Embedded = true )]
		public Int64 transactionID;
	}
}
