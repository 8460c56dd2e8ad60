using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.DeltaProductModeConstraintExtension
{
    /// <summary>
    /// Describes a constraint on product mode.
    /// </summary>
    public sealed class DeltaProductModeConstraint
    {
        /// <summary>
        /// Immutable after construction, so the shared Unspecified instance can be handed out to
        /// every caller without copying.
        /// </summary>
        private readonly ConstraintType constraintType;
        private readonly ReadOnlyCollection<string> productModes;

        /// <summary>
        /// Single shared instance used by the reader whenever no constraint element is present.
        /// </summary>
        private static readonly DeltaProductModeConstraint UnspecifiedInstance =
            new DeltaProductModeConstraint();

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaProductModeConstraint"/> class
        /// with the specified constraint type and product modes.
        /// </summary>
        public DeltaProductModeConstraint(ConstraintType constraintType, IEnumerable<string> productModes)
        {
            this.constraintType = constraintType;
            // Copies the input so later changes to the caller's sequence do not alter this
            // constraint; a null sequence throws here.
            this.productModes = new List<string>(productModes).AsReadOnly();
        }

        private DeltaProductModeConstraint()
        {
            this.constraintType = ConstraintType.Unspecified;
            // Empty list, so an unspecified constraint never matches any mode by content and
            // relies on the default branch instead.
            this.productModes = Array.AsReadOnly(new string[] { });
        }

        /// <summary>
        /// Gets a instance of <see cref="DeltaProductModeConstraint"/> that has unspecified constraint.
        /// </summary>
        public static DeltaProductModeConstraint Unspecified
        {
            get { return UnspecifiedInstance; }
        }

        /// <summary>
        /// Gets the constraint type of this instance.
        /// </summary>
        public ConstraintType Type
        {
            get { return this.constraintType; }
        }

        /// <summary>
        /// Gets a value indicating whether this constraint is specified or not.
        /// </summary>
        public bool IsSpecified
        {
            get { return this.constraintType != ConstraintType.Unspecified; }
        }

        /// <summary>
        /// Determines whether the specified product mode is supported by
        /// this constraint or not.
        /// </summary>
        /// <param name="productMode">Product mode to test for support.</param>
        /// <returns>
        /// True if the product mode is supported by this constraint, false otherwise.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="productMode"/> is null.
        /// </exception>
        public bool IsProductModeSupported(string productMode)
        {
            if (productMode == null)
                throw new ArgumentNullException("productMode");

            // Mode names match ignoring case, so "flash" and "Flash" are the same entry.
            switch (this.Type)
            {
                case ConstraintType.Allow:
                    // The specified product mode will only be supported if
                    // it's part of the list of supported product modes.
                    return Contains(productModes, productMode, StringComparison.OrdinalIgnoreCase);

                // An empty Deny list supports every mode, while an empty Allow list supports none.
                case ConstraintType.Deny:
                    // The opposite case of the above case
                    return !Contains(productModes, productMode, StringComparison.OrdinalIgnoreCase);

                // Unspecified, or any value outside the enum, imposes no restriction.
                default:
                    return true;
            }
        }

        internal ReadOnlyCollection<string> GetProductModes()
        {
            return productModes;
        }

        /// <summary>
        /// Null items in the collection do not throw, because Equals is called on the non-null
        /// value.
        /// </summary>
        private static bool Contains(IEnumerable<string> stringCollection, string value, StringComparison comparisonType)
        {
            return stringCollection.Any(item => value.Equals(item, comparisonType));
        }
    }
}
