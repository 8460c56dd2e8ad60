/*
 * A node of the preference tree. Each Preference keeps its children in insertion order plus a link
 * to its parent, and it resolves names, paths and access level by walking those links. A simple
 * name searches only direct children, while a name containing a slash is split into segments and
 * resolved one level at a time. FullName builds the path back up but stops below the root, so the
 * root's name never appears in a child's path. Access level is stored on every node, but any node
 * that has a parent reports its root's value.
 */
namespace Nokia.CareSuite.Framework.Preferences
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Diagnostics;
    using Nokia.CareSuite.Framework.Primitives;
    using Nokia.CareSuite.Framework.Properties;
    
    /// <summary>
    /// A preference is a piece of information in the Preferences tree hierarchy. A preference
    /// is compassed of its name, value, and type, and a display name and tooltip. </summary>
    public class Preference : PreferenceBaseData
    {
        #region Fields

        /// <summary>
        /// Callers see this list only through a read-only wrapper, and only AddChild adds to it.
        /// Duplicate names are not prevented; lookups return the first match.
        /// </summary>
        private readonly List<Preference> childPreferences = new List<Preference>();

        /// <summary>
        /// Read only on a root; for any node with a parent, the getter ignores this field.
        /// </summary>
        private UserAccessLevel preferenceAccessLevel;
        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="Preference"/> class.</summary>
        internal Preference()
        {
            this.Version = string.Empty;
        }

        #endregion

        #region Public Properties

        /// <summary> 
        /// Gets the access level of this instance.
        /// For child nodes, if not overwritten, it is searched from the parents.
        /// </summary>
        public UserAccessLevel AccessLevel
        {
            get
            {
                // A root returns its own stored level.
                if (this.Parent == null)
                {
                    return this.preferenceAccessLevel;
                }

                UserAccessLevel userAccessLevel;
                // Climbs to the topmost ancestor. For example, for the path a/b/c the loop moves
                // from c to b to a.
                Preference rootParent = this;

                // Get the parents access level to root.
                while (rootParent != null && rootParent.Parent != null)
                {
                    rootParent = rootParent.Parent;
                }

                // The root has no parent, so this recursive call returns its stored field at once.
                // A level set on a child is never read.
                userAccessLevel = rootParent.AccessLevel;
                return userAccessLevel;
            }

            internal set
            {
                this.preferenceAccessLevel = value;
            }
        }

        /// <summary> Gets a collection of child preferences. </summary>
        public ReadOnlyCollection<Preference> ChildPreferences
        {
            get
            {
                // Each call creates a new wrapper over the live list, so children added later by
                // AddChild also show through a wrapper obtained earlier.
                return this.childPreferences.AsReadOnly();
            }
        }

        /// <summary> Gets the full name of the preference in the hierarchy. </summary>
        public string FullName
        {
            get
            {
                // Example: for root R with child a and grandchild b, the string grows from b/ to
                // a/b/, and the loop ends when the current node's parent is the root, giving a/b
                // after trimming. A root yields only its own name.
                string fullName = string.Empty;
                Preference parentPreference = this;

                do
                {
                    fullName = parentPreference.Name + @"/" + fullName;
                    parentPreference = parentPreference.Parent;
                }
                while (parentPreference != null && parentPreference.Parent != null);

                // TrimEnd removes every trailing slash, including any slash that a name itself
                // ends with.
                return fullName.TrimEnd(Convert.ToChar(@"/"));
            }
        }

        /// <summary> Gets or sets the parent preference. </summary>
        public Preference Parent { get; internal set; }

        /// <summary> Gets or sets the version of the preference. </summary>
        internal string Version { get; set; }

        #endregion

        #region Public Methods

        /// <summary>Casts the preference to <see cref="Preference&lt;T>"/>.</summary>
        /// <typeparam name="T">The preference value type.</typeparam>
        /// <param name="preferenceName">The name of the preference.</param>
        /// <returns>The <see cref="Preference&lt;T>"/> instance for the preference or 
        /// null if the preference itself is not found.
        /// </returns>
        /// <exception cref="PreferenceRetrieveException">If some exception in the underlying 
        /// code occurs.
        /// </exception>
        /// <exception cref="TypedPreferenceCreationException">If the preference can not be 
        /// cast as the given type.
        /// </exception>
        /// <exception cref="ArgumentException">If preference name has zero length or consists
        /// only whitespace characters.
        /// </exception>
        public Preference<T> GetPreference<T>(string preferenceName)
        {
            // Uses the untyped lookup, so path names and its exceptions apply here too.
            Preference preference = this.GetPreference(preferenceName);
            if (preference != null)
            {
                // Matching is by runtime class. A node created as Preference<int> is not returned
                // for T of long or object, and a plain Preference never matches any T.
                Preference<T> typedPreference = preference as Preference<T>;
                if (typedPreference != null)
                {
                    return typedPreference;
                }

                // A node that is found but has the wrong type is an error, unlike a missing node,
                // which yields null.
                throw new TypedPreferenceCreationException(preference, typeof(T));
            }

            return null;
        }

        /// <summary>
        /// Finds a preference by its name or its slash-separated fullName.
        /// </summary>
        /// <remarks>
        /// <example>
        /// The firstName will be searched for only from this preference's child-preferences. The fullName will
        /// search all child-prefereces of the appropriate hierarchy found by following the chain of 
        /// hierarchies separated by the forward slash character. The last property in the chain will be returned from
        /// this method. For example, given the fullName my/preference will retrieve child-preference 
        /// named "preference", which is then a child of "my" under this preference.
        /// </example>
        /// </remarks>
        /// <param name="preferenceName">The preference name.</param>
        /// <returns>The found preference or null.</returns>
        /// <exception cref="ArgumentNullException">If the preferenceName is null.</exception>
        public Preference GetPreference(string preferenceName)
        {
            try
            {
                // Both null and empty names raise ArgumentNullException, which the
                // ArgumentException catch below rethrows unwrapped.
                if (string.IsNullOrEmpty(preferenceName))
                {
                    throw new ArgumentNullException("preferenceName", Resources.ArgumentNullException_GetPreference);
                }

                // Any slash in the name switches to path resolution, starting at this node.
                if (preferenceName.Contains("/"))
                {
                    return GetPreference(this, preferenceName);
                }
                
                foreach (Preference preference in this.childPreferences)
                {
                    // string.Equals is case-sensitive and ordinal, and the first child with that
                    // name wins.
                    if (preference.Name.Equals(preferenceName))
                    {
                        return preference;
                    }
                }

                return null;
            }
            catch (ArgumentException)
            {
                // Argument errors, including those from nested segment lookups, pass through
                // unchanged.
                throw;
            }
            catch (Exception e)
            {
                // Any other failure is wrapped together with the requested name.
                throw new PreferenceRetrieveException(preferenceName, e);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the type of the value; a null value has no Type, so a typed Preference&lt;T&gt;
        /// gives its T instead. Null only for an untyped preference with a null value.
        /// </summary>
        internal Type ValueType
        {
            get
            {
                Type type = this.Type;
                if (type == null && this.GetType().IsGenericType)
                {
                    type = this.GetType().GetGenericArguments()[0];
                }

                return type;
            }
        }

        /// <summary>Adds a new child preference.</summary>
        /// <param name="childPreference">The child preference to add.</param>
        internal void AddChild(Preference childPreference)
        {
            // Nothing checks for null, duplicate names or an existing parent, and Parent is not
            // assigned here. FullName and AccessLevel depend on Parent being set.
            this.childPreferences.Add(childPreference);
        }

        /// <summary>Creates editable copy of this preference.</summary>
        /// <returns>The <see cref="EditablePreference"/>.
        /// </returns>
        internal EditablePreference AsEditable()
        {
            // Builds an EditablePreference from this node through EditablePreferenceCreator.
            return EditablePreferenceCreator.CreateEditablePreference(this);
        }

        private static Preference GetPreference(Preference startPreference, string fullName)
        {
            // Shortcut for when the requested path equals this node's own FullName.
            if (startPreference != null && startPreference.FullName == fullName)
            {
                return startPreference;
            }

            Preference preference = startPreference;
            
            // Example: my/preference splits into my and preference, and each segment is looked up
            // among the previous result's children, so the path is relative to the start node. An
            // empty segment, such as one produced by a leading, trailing or doubled slash, makes
            // the inner lookup throw ArgumentNullException.
            var array = fullName.Split(Convert.ToChar("/"));
            for (int i = 0; i < array.Length; i++)
            {
                // A missing segment ends the walk at the next iteration. A miss on the last
                // segment returns null through the final return.
                if (preference != null)
                {
                    preference = preference.GetPreference(array[i]);
                }
                else
                {
                    return null;
                }
            }

            return preference;
        }

        #endregion
    }
}
