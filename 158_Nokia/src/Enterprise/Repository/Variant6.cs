using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Metadata;
// ReSharper disable PossibleNullReferenceException
// ReSharper disable ClassNeverInstantiated.Global
// ReSharper disable FieldCanBeMadeReadOnly.Global
// ReSharper disable InconsistentNaming
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable UnassignedField.Global
// ReSharper disable ConvertToConstant.Global
#pragma warning disable 649
#pragma warning disable 169

namespace Nokia.Enterprise.Repository
{
	[Serializable]
	[ComVisible( true )]
	[SoapType( XmlElementName = "Variant6",
		XmlNamespace = "http://services.example/server/caresuite/webservice/types",
		XmlTypeName = "Variant6",
		XmlTypeNamespace = "http://services.example/server/caresuite/webservice/types" )]
	internal class Variant6 : IVariantPackage
	{
		[SoapField( Embedded = true )]
		public Int64 variantID;

		[SoapField( Embedded = true )]
		public String name;

		[SoapField( Embedded = true )]
		public String productCode;

		[SoapField( Embedded = true )]
		public Int64 mandatoryFilesSize;

		[SoapField( Embedded = true )]
		public Int64 optionalFilesSize;

		[SoapField( Embedded = true )]
		public File4[] files;

		/// <summary>
		/// Only swVersion from this object feeds IVariantPackage; its other members are reachable
		/// solely through this field.
		/// </summary>
		[SoapField( Embedded = true )]
		public VariantPackageVersion variantPkgVersion;

		public String Name
		{
			get { return name; }
		}

		public String ProductCode
		{
			get { return productCode; }
		}

		public String SwVersion
		{
			get
			{
				// Null when the service omits the version object; a present object with no
				// swVersion also yields null.
				if( variantPkgVersion == null )
				{
					return null;
				}

				return variantPkgVersion.swVersion;
			}
		}

		public Int64 VariantID
		{
			get { return variantID; }
		}

		public File4[] Files
		{
			get { return files; }
		}
	}

	/// <summary>
	/// Names and namespace must match the service's XML, since SOAP deserialization maps elements
	/// to this type by them.
	/// </summary>
	[Serializable]
	[ComVisible( true )]
	[SoapType( XmlElementName = "VariantPackageVersion",
		XmlNamespace = "http://services.example/server/caresuite/webservice/types",
		XmlTypeName = "VariantPackageVersion",
		XmlTypeNamespace = "http://services.example/server/caresuite/webservice/types" )]
	internal class VariantPackageVersion
	{
		[SoapField( Embedded = true )]
		public String swVersion;

		[SoapField( Embedded = true )]
		public Int64 certificateID;

		[SoapField( Embedded = true )]
		public String variantVersion;

		[SoapField( Embedded = true )]
		public Version[] versions;
	}
}
