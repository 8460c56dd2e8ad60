namespace Nokia.CareSuite.PlugIns.SirrahProductModeConstraintExtension
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Sirrah product modes constraint for feature support.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1036:OverrideMethodsOnComparableTypes",
        Justification = "This class is assumed to be immutable. Equals() and GetHashCode() are not overridden.")]
    [SuppressMessage(
        "StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "This is an extension, inline documentation not required.")]
    public sealed class SirrahProductModeConstraint
    {
        /// <summary>
        /// The unspecified instance.
        /// </summary>
        private static readonly SirrahProductModeConstraint UnspecifiedInstance = new SirrahProductModeConstraint();

        /// <summary>
        /// The constraint type.
        /// </summary>
        private readonly ConstraintType constraintType;

        /// <summary>
        /// The product modes.
        /// </summary>
        private readonly ReadOnlyCollection<string> productModes;

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahProductModeConstraint"/> class.
        /// </summary>
        /// <param name="constraintType">The type of the constraint.</param>
        /// <param name="productModes">The operational production modes.</param>
        public SirrahProductModeConstraint(ConstraintType constraintType, IEnumerable<string> productModes)
        {
            this.constraintType = constraintType;
            // The input is copied into a new list, so later changes to the caller's sequence do
            // not affect this constraint; a null sequence throws here.
            this.productModes = new List<string>(productModes).AsReadOnly();
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="SirrahProductModeConstraint" /> class from being created.
        /// </summary>
        private SirrahProductModeConstraint()
        {
            // The shared unspecified instance has no modes, so IsProductModeSupported returns true
            // for any mode.
            this.constraintType = ConstraintType.Unspecified;
            this.productModes = Array.AsReadOnly(new string[0]);
        }

        /// <summary>
        /// Gets the unspecified instance. This has IsSpecified returning false.
        /// </summary>
        /// <value>The unspecified constrained.</value>
        public static SirrahProductModeConstraint Unspecified
        {
            get { return UnspecifiedInstance; }
        }

        /// <summary>
        /// Gets the type of the constraint.
        /// </summary>
        public ConstraintType Type
        {
            get { return this.constraintType; }
        }

        /// <summary>
        /// Gets a value indicating whether the constraint is specified;
        /// otherwise (usually the case when the containing element is unspecified), the constraint is unspecified.
        /// </summary>
        public bool IsSpecified
        {
            // Only the Unspecified type counts as unspecified; an Allow or Deny constraint with no
            // modes is still specified.
            get { return this.Type != ConstraintType.Unspecified; }
        }

        /// <summary>
        /// Determines whether the given product mode is supported by this constrained.
        /// </summary>
        /// <param name="productMode">The product mode.</param>
        /// <returns>
        ///   <c>true</c>, if the product mode is supported by this constraint; otherwise, <c>false</c>.
        /// </returns>
        public bool IsProductModeSupported(string productMode)
        {
            // A null mode throws instead of being treated as unlisted, since Contains calls Equals
            // on the value.
            if (productMode == null)
            {
                throw new ArgumentNullException("productMode");
            }

            // Allow passes only listed modes and Deny passes all but listed modes, both ignoring
            // case. With Allow and modes {"Normal"}, "normal" passes and "Flash" fails. An empty
            // Allow list rejects every mode, an empty Deny list accepts every mode, and
            // Unspecified accepts all.
            return this.Type == ConstraintType.Allow ? Contains(this.productModes, productMode, StringComparison.OrdinalIgnoreCase) :
                   this.Type == ConstraintType.Deny ? !Contains(this.productModes, productMode, StringComparison.OrdinalIgnoreCase) :
                   true;
        }

        /// <summary>
        /// Gets the product modes.
        /// </summary>
        /// <returns>The product modes.</returns>
        internal ReadOnlyCollection<string> GetProductModes()
        {
            // The collection is read-only, so callers cannot change the constraint through it.
            return this.productModes;
        }

        /// <summary>
        /// Determines whether the string collection contains the value.
        /// </summary>
        /// <param name="stringCollection">The string collection.</param>
        /// <param name="value">The value.</param>
        /// <param name="comparisonType">Type of the comparison.</param>
        /// <returns>If contains, returns true; false otherwise.</returns>
        private static bool Contains(IEnumerable<string> stringCollection, string value, StringComparison comparisonType)
        {
            // Duplicates in the list make no difference; the first match ends the scan.
            return stringCollection.Any(item => value.Equals(item, comparisonType));
        }
    }
}
