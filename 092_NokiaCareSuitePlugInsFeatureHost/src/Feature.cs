/*
 * Snapshot of one feature: its name, display data, chosen implementation, support and active
 * flags, and the implementations available for it. Both constructors reject a null name. The
 * implementation list is exposed only through a read-only wrapper over the internal list.
 * AddImplementation, visible only inside the assembly, is therefore the sole way to grow the list,
 * and its additions appear through wrappers already handed out.
 */
namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Drawing;


    /// <summary>
    /// Shows the name field in the debugger's summary of the object.
    /// </summary>
    [DebuggerDisplay("\\{Name = {name}}")]
    public sealed class Feature
    {
        private readonly string name;
        private readonly string displayName;
        private readonly Icon icon;
        private readonly FeatureImplementation currentImplementation;
        private readonly bool isSupported;
        private readonly bool isActive;
        /// <summary>
        /// Backing list owned by this instance; changed only by AddImplementation.
        /// </summary>
        private readonly IList<FeatureImplementation> implementations;
        /// <summary>
        /// The wrapper is created once over the same list, so it is a live view, not a copy.
        /// </summary>
        private readonly ReadOnlyCollection<FeatureImplementation> readOnlyImplementations;


        /// <summary>
        /// Starts with an empty implementation list; currentImplementation is not required to be in
        /// that list.
        /// </summary>
        public Feature(string name, string displayName, Icon icon, FeatureImplementation currentImplementation, bool isSupported, bool isActive)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            this.name = name;
            this.displayName = displayName;
            this.icon = icon;
            this.currentImplementation = currentImplementation;
            this.isSupported = isSupported;
            this.isActive = isActive;
            this.implementations = new List<FeatureImplementation>();
            this.readOnlyImplementations = new ReadOnlyCollection<FeatureImplementation>(this.implementations);
        }


        /// <summary>
        /// The sequence is copied into a new list, so later changes to the source do not show. A
        /// null sequence makes the List constructor throw ArgumentNullException.
        /// </summary>
        public Feature(string name, string displayName, Icon icon, IEnumerable<FeatureImplementation> implementations, FeatureImplementation currentImplementation, bool isSupported, bool isActive)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }


            this.name = name;
            this.displayName = displayName;
            this.icon = icon;
            this.currentImplementation = currentImplementation;
            this.isSupported = isSupported;
            this.isActive = isActive;

            this.implementations = new List<FeatureImplementation>(implementations);
            this.readOnlyImplementations = new ReadOnlyCollection<FeatureImplementation>(this.implementations);
        }


        public FeatureImplementation CurrentImplementation
        {
            get { return this.currentImplementation; }
        }


        public ReadOnlyCollection<FeatureImplementation> Implementations
        {
            get { return this.readOnlyImplementations; }
        }


        public bool IsActive
        {
            get { return this.isActive; }
        }


        public bool IsSupported
        {
            get { return this.isSupported; }
        }


        public string Name
        {
            get { return this.name; }
        }


        public Icon Icon
        {
            get { return this.icon; }
        }


        public string DisplayName
        {
            get { return this.displayName; }
        }


        internal void AddImplementation(FeatureImplementation implementation)
        {
            // No duplicate check and no locking; the item becomes visible at once through
            // Implementations.
            this.implementations.Add(implementation);
        }
    }
}
