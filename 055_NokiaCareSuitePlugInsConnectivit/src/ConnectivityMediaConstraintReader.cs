/*
 * Turns one XML extension element into a ConnectivityMediaConstraint for the feature support
 * configuration reader. The base class receives the element name and namespace. The exported
 * public TryRead passes its call to the base class. The override builds the constraint from the
 * element's Type attribute and its MediaType descendants.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml;
using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;

namespace Nokia.CareSuite.PlugIns.ConnectivityMediaConstraintExtension
{
	public sealed class ConnectivityMediaConstraintReader : ExtensionReaderBase<ConnectivityMediaConstraint>
	{
		public ConnectivityMediaConstraintReader()
			: base("ConnectivityMediaConstraint", "urn:careconfiguration:featuresupport:connectivitymedia:1")
 		{
		}

		static readonly ConnectivityMediaConstraintReader ReaderInstance = new ConnectivityMediaConstraintReader();

		public static ConnectivityMediaConstraintReader Instance
		{
			get { return ConnectivityMediaConstraintReader.ReaderInstance; }
		}

		/// <summary>
		/// This contract name lets MEF find the method as an extension reader; "new" hides the base
		/// method so that the export can sit on this class.
		/// </summary>
		[Export("Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader.FeatureSupportConfigurationReader.ExtensionReader")]
		public new Boolean TryRead(Type extensionType, XmlElement xmlData, out Object result)
		{
			return base.TryRead(extensionType, xmlData, out result);
		}

		protected override Boolean TryRead(XmlElement mediaConstraintNode, Boolean isParentSpecified, out ConnectivityMediaConstraint result)
		{
			// A missing element, or a parent that is not specified, counts as a successful read of
			// the Unspecified constraint rather than a failure.
			if (!isParentSpecified || mediaConstraintNode == null)
			{
				result = ConnectivityMediaConstraint.Unspecified;
				return true;
			}

			String typeValue = mediaConstraintNode.GetAttribute("Type");

			ConstraintType constraintType;

			// Enum.Parse is case-sensitive here, so a Type value such as "allow" makes the read
			// fail with a null result.
			try
			{ constraintType = (ConstraintType)Enum.Parse(typeof(ConstraintType), typeValue); }
			catch
			{
				result = null;
				return false;
			}

			// GetElementsByTagName searches all descendants in the extension namespace, not only
			// direct children; text is kept untrimmed and duplicates are kept.
			XmlNodeList mediaTypeNodes = mediaConstraintNode.GetElementsByTagName("MediaType", this.ExtensionElementNamespace);
			List<String> mediaTypes = new List<String>();
			 
			foreach (XmlNode mediaTypeNode in mediaTypeNodes)
			{ mediaTypes.Add(mediaTypeNode.InnerText); }

			result = new ConnectivityMediaConstraint(constraintType, mediaTypes);

			return true;
		}
	}
}
