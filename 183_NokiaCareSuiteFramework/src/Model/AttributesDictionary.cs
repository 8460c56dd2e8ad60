/*
 * Builds a key-to-attribute table once, in the base constructor, by reflecting over the runtime
 * type's public members. It collects every attribute implementing IAttributeEntry declared
 * directly on those members, with inherit false. The entry whose key converts to 0 becomes the
 * fallback. Derived classes read the table through FindByKey, which falls back to that default.
 * The GetAllEntries variants each return a fresh list copy, optionally sorted.
 */
namespace Nokia.CareSuite.Framework.Model
{
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	/// <summary>
	/// An abstract class which allows easy creation of attribute dictionaries.
	/// </summary>
	/// <remarks>
	/// This class uses Reflection to find the custom attributes on its members which implement the interface <see cref="IAttributeEntry"/>.
	/// The attribute with key 0 is used as the default attribute.
	/// </remarks>
	public abstract class AttributesDictionary
	{
		/// <summary>
		/// Keys use the key objects' own equality, so a boxed int 1 does not match an enum member
		/// whose value is 1.
		/// </summary>
		private readonly Dictionary<object, object> dictionary;
		/// <summary>
		/// Stays null when no key converts to 0, and FindByKey then returns null for misses.
		/// </summary>
		private readonly object defaultAttribute;

		/// <summary>
		/// Creates an new instance of the AttributesDictionary class.
		/// </summary>
		protected AttributesDictionary()
		{
			this.dictionary = new Dictionary<object, object>();
			this.defaultAttribute = null;

			// GetType gives the most derived class, so attributes on the subclass's members are
			// found from this base constructor.
			Type thisType = this.GetType();

			foreach (MemberInfo memberInfo in thisType.GetMembers())
			{
				foreach (IAttributeEntry viewModelAttribute in memberInfo.GetCustomAttributes(typeof (IAttributeEntry), false))
				{
					// Dictionary.Add throws ArgumentException when two members carry equal keys,
					// so the derived type cannot be constructed.
					this.dictionary.Add(viewModelAttribute.Key, viewModelAttribute);
                        // Every key must convert to Int32, an enum or number for example, or
                        // Convert throws; if keys of different types both equal 0, the last one
                        // enumerated wins.
                        if (Convert.ToInt32(viewModelAttribute.Key) == 0)
                            this.defaultAttribute = viewModelAttribute;
				}
			}
		}
        
		/// <summary>
		/// Try to find the attribute with the specified key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns>When found attribute is returned otherwise the default attribute.</returns>
		protected object FindByKey(object key)
		{
			// A null or unknown key yields the default attribute rather than an exception.
			if (key != null && this.dictionary.ContainsKey(key))
				return this.dictionary[key];

			return this.defaultAttribute;
		}

		/// <summary>
		/// Returns all attributes.
		/// </summary>
		/// <returns>A collection of attributes.</returns>
		protected ICollection<object> GetAllEntries()
		{
			// A copy, so callers cannot alter the internal table.
			return new List<object>(this.dictionary.Values);
		}

		/// <summary>
		/// Returns all attributes sorted in ascending order.
		/// </summary>
		/// <returns>A collection of attributes.</returns>
		protected ICollection<object> GetAllEntriesSorted()
		{
			List<object> sortedList = new List<object>(this.dictionary.Values);
			// The parameterless Sort needs entries that implement IComparable, otherwise it throws
			// InvalidOperationException.
			sortedList.Sort();

			return sortedList;
		}

		/// <summary>
		/// Returns all attributes sorted in ascending order.
		/// </summary>
		/// <param name="comparer">The comparer.</param>
		/// <returns>A collection of attributes which are sorted in ascending order.</returns>
		protected ICollection<object> GetAllEntriesSorted(IComparer<object> comparer)
		{
			List<object> sortedList = new List<object>(this.dictionary.Values);
			sortedList.Sort(comparer);

			return sortedList;
		}

		/// <summary>
		/// Returns all attributes, with the specified range
		/// sorted in ascending order.
		/// </summary>
		/// <param name="index">The start index.</param>
		/// <param name="count">The number of entries to sort.</param>
		/// <param name="comparer">The comparer.</param>
		/// <returns>A collection of attributes in which the range is sorted in ascending order.</returns>
		protected ICollection<object> GetAllEntriesSorted(int index, int count, IComparer<object> comparer)
		{
			List<object> sortedList = new List<object>(this.dictionary.Values);
			// Only the range is sorted: with five entries, index 1 and count 3 reorder positions 1
			// to 3; a range past the end throws ArgumentException.
			sortedList.Sort(index, count, comparer);

			return sortedList;
		}
	}
}
