/*
 * Builds a lookup at construction, from key to attribute, for every IAttributeEntry attribute
 * placed on the public members of the concrete subclass. Subclasses read it through FindByKey,
 * which falls back to the entry whose key converts to zero. They can also use the GetAllEntries
 * methods, which return fresh lists that callers may change.
 */
using System.Diagnostics.CodeAnalysis;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Model
{
	using System.Collections.Generic;
	using System.Reflection;
	using System;
	using System.Linq;
	/// <summary>
	/// Base class for dictionary with attributes.
	/// </summary>
	public abstract class AttributesDictionary
	{
		/// <summary>
		/// Underlying attribute dictionary.
		/// </summary>
		private readonly Dictionary<object, object> dictionary;
	    /// <summary>
		/// Value returned when the key is invalid.
		/// </summary>
		private readonly object defaultAttribute;
		/// <summary>
		/// Initializes a new instance of the <see cref="AttributesDictionary"/> class.
		/// </summary>
		protected AttributesDictionary()
		{
			this.dictionary = new Dictionary<object, object>();
			this.defaultAttribute = null;
			var type = this.GetType ();
			// GetType gives the runtime subclass, so attributes on derived members are found; only
			// public members are scanned.
			foreach (MemberInfo memberInfo in type.GetMembers()) {
				foreach (IAttributeEntry attributeEntry in memberInfo.GetCustomAttributes (typeof(IAttributeEntry), false)) {
					// A key used twice makes Add throw ArgumentException, so each key must be
					// unique across all members.
					this.dictionary.Add (attributeEntry.Key, attributeEntry);
					// Every key must convert to Int32 or the constructor throws; if several keys
					// convert to zero, the last one scanned becomes the default.
					if (Convert.ToInt32 (attributeEntry.Key) == 0)
						this.defaultAttribute = attributeEntry;
				}
			}
		}
		/// <summary>
		/// Searches for attribute with given key.
		/// </summary>
		/// <param name="key">Key value.</param>
		/// <returns>Found attribute or default attribute - when non found.</returns>
		protected object FindByKey (object key)
		{
			if (key != null && this.dictionary.ContainsKey (key))
				return this.dictionary [key];
			// Returns null when no key converts to zero.
			return this.defaultAttribute;
		}



	    /// <summary>
		/// Gets all entries from the underlying dictionary.
		/// </summary >
		/// <returns>List of entries from the underlying dictionary.</returns>
		protected ICollection<object> GetAllEntries ()
		{
			// Returns a copy, so changing it does not touch the dictionary; the order follows the
			// dictionary and is not defined.
			return new List<object> (this.dictionary.Values);
		}

	    /// <summary>
		/// Gets all entries from the underlying dictionary sorted using
		/// the default comparer.
		/// </summary >
		/// <returns>List of entries from the underlying dictionary.</returns>
		protected ICollection<object> GetAllEntriesSorted ()
		{
			List<object> result = new List<object> (this.dictionary.Values);
			// Uses each entry's IComparable; entries that do not implement it make Sort throw
			// InvalidOperationException.
			result.Sort ();
			return result;
		}
		/// <summary>
		/// Gets all entries from the underlying dictionary sorted using
		/// the given comparer.
		/// </summary >
		/// <param name="comparer">Comparer to use for comparing two objects.</param>
		/// <returns>List of entries from the underlying dictionary.</returns>
		protected ICollection<object> GetAllEntriesSorted (IComparer<object> comparer)
		{
			List<object> result = new List<object> (this.dictionary.Values);
			result.Sort (comparer);
			return result;
		}
		/// <summary>
		/// Gets all entries from the underlying dictionary sorted using the given comparer.
		/// </summary>
		/// <param name="index">The zero-based starting index of the range to sort.</param>
		/// <param name="count">The length of the range to sort.</param>
		/// <param name="comparer">Comparer to use for comparing two objects.</param>
		/// <returns>List of entries from the underlying dictionary.</returns>
		protected ICollection<object> GetAllEntriesSorted (int index, int count, IComparer<object> comparer)
		{
			var result = new List<object> (this.dictionary.Values);
			// Only count items starting at index are sorted; a range past the end of the list
			// throws ArgumentException.
			result.Sort (index, count, comparer);
			return result;
		}
	}
}
