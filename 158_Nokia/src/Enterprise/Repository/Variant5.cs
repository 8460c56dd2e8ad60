/*
 * Exposes a deserialized Variant5 record through IVariantPackage, so callers read name, product
 * code, ID and files without caring which wire shape arrived; the software version is taken from
 * the nested VariantVersion object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Metadata;

namespace Nokia.Enterprise.Repository
{
	/// <summary>
	/// SOAP wire shape for a variant whose version comes as VariantVersion; the element, type names
	/// and namespace must match what the service sends, or deserialization fails.
	/// </summary>
	[Serializable]
	[ComVisible( true )]
	[SoapType( XmlElementName = "Variant5",
		XmlNamespace = "http://services.example/server/caresuite/webservice/types",
		XmlTypeName = "Variant5",
		XmlTypeNamespace = "http://services.example/server/caresuite/webservice/types" )]
	internal class Variant5 : IVariantPackage  
	{
		[SoapFieldAttribute( Embedded = true )]
		public Int64 variantID;

		[SoapFieldAttribute( Embedded = true )]
		public System.String name;

		[SoapFieldAttribute( Embedded = true )]
		public System.String productCode;

		/// <summary>
		/// The two size fields travel on the wire but are not exposed through IVariantPackage.
		/// </summary>
		[SoapFieldAttribute( Embedded = true )]
		public Int64 mandatoryFilesSize;

		[SoapFieldAttribute( Embedded = true )]
		public Int64 optionalFilesSize;

		[SoapFieldAttribute( Embedded = true )]
		public File4[] files;

		[SoapFieldAttribute( Embedded = true )]
		public VariantVersion variantVersion;

		public System.String Name
		{
			get
			{
				return name;
			}
		}

		public System.String ProductCode
		{
			get
			{
				return productCode;
			}
		}

		public System.String SwVersion
		{
			get
			{
				// A record sent without a version object yields null here rather than throwing.
				if( variantVersion == null )
				{
					return null;
				}

				return variantVersion.swVersion;
			}
		}

		public Int64 VariantID
		{
			get
			{
				return variantID;
			}
		}


		/// <summary>
		/// Returns the field's array itself, so changes a caller makes to its elements show in this
		/// object.
		/// </summary>
		public File4[] Files
		{
			get
			{
				return files;
			}
		}
	}
}
