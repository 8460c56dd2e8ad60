/*
 * Holds an allow or deny list of connectivity media type names and decides whether a given media
 * type passes it. Allow passes only listed names, Deny passes every name except listed ones, and
 * Unspecified passes everything; names match ordinally, ignoring case. Instances cannot change
 * after construction, and one shared empty Unspecified instance stands for an absent constraint.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.ConnectivityMediaConstraintExtension
{
	public enum ConstraintType
	{
		Unspecified,

		Allow,

		Deny
	}

	public sealed class ConnectivityMediaConstraint
	{
		public ConnectivityMediaConstraint(ConstraintType constraintType, IEnumerable<String> mediaTypes)
		{
			this.constraintType = constraintType;
			// The names are copied into a new list, so later changes to the caller's sequence do
			// not affect this constraint.
			this.mediaTypes = new List<String>(mediaTypes).AsReadOnly();
		}

		/// <summary>
		/// Used only to build the shared Unspecified instance.
		/// </summary>
		ConnectivityMediaConstraint()
		{
			this.constraintType = ConstraintType.Unspecified;
			this.mediaTypes = Array.AsReadOnly(new String[] {});
		}

		readonly ConstraintType constraintType;

		readonly ReadOnlyCollection<String> mediaTypes;

		public static ConnectivityMediaConstraint Unspecified
		{
			get { return ConnectivityMediaConstraint.UnspecifiedInstance; }
		}

		public ConstraintType Type
		{
			get { return this.constraintType; }
		}

		public Boolean IsSpecified
		{
			get { return this.constraintType != ConstraintType.Unspecified; }
		}

		readonly static ConnectivityMediaConstraint UnspecifiedInstance = new ConnectivityMediaConstraint();

		/// <summary>
		/// For example, Deny with {"USB"} gives false for "usb" and true for "Bluetooth"; Allow
		/// with the same list gives the opposite.
		/// </summary>
		public Boolean IsMediaSupported(String mediaType)
		{
			if (mediaType == null) throw new ArgumentNullException("mediaType");

			switch (this.Type)
			{
				case ConstraintType.Allow:
					return Contains(this.mediaTypes, mediaType, StringComparison.OrdinalIgnoreCase);

				case ConstraintType.Deny:
					return !Contains(this.mediaTypes, mediaType, StringComparison.OrdinalIgnoreCase);

				// Unspecified, and any other value cast to the enum, accepts every media type.
				default:
					return true;
			}
		}

		public ReadOnlyCollection<String> GetMediaTypes()
		{
			return this.mediaTypes;
		}

		static Boolean Contains(IEnumerable<String> stringCollection, String value, StringComparison comparisonType)
		{
			foreach (String item in stringCollection) 
			{
				if (value.Equals(item, comparisonType)) return true;
			}

			return false;
		}
	}
}
