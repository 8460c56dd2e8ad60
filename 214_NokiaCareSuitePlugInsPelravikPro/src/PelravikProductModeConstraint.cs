/*
 * Holds an allow or deny list of product mode names and answers whether a given mode passes it. A
 * shared Unspecified instance with an empty list stands for no constraint and accepts every mode.
 * The constructor copies the names into a read-only list, so later changes to the caller's
 * sequence have no effect, and all matching ignores case.
 */
namespace Nokia.CareSuite.PlugIns.PelravikProductModeConstraintExtension
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public sealed class PelravikProductModeConstraint
    {
        /// <summary>
        /// Shared by every caller that needs the no-constraint value, such as the reader when the
        /// XML element is absent.
        /// </summary>
        private static readonly PelravikProductModeConstraint UnspecifiedInstance = new PelravikProductModeConstraint();
        private readonly ConstraintType constraintType;
        private readonly ReadOnlyCollection<string> productModes;

        public PelravikProductModeConstraint(ConstraintType constraintType, IEnumerable<string> productModes)
        {
            this.constraintType = constraintType;
            // ToList throws if productModes is null, and it copies the sequence so the constraint
            // cannot change after construction.
            this.productModes = productModes.ToList().AsReadOnly();
        }

        private PelravikProductModeConstraint()
        {
            this.constraintType = ConstraintType.Unspecified;
            this.productModes = Array.AsReadOnly(new string[0]);
        }

        public static PelravikProductModeConstraint Unspecified
        {
            get { return UnspecifiedInstance; }
        }

        public ConstraintType Type
        {
            get { return this.constraintType; }
        }

        public bool IsSpecified
        {
            get { return this.constraintType != ConstraintType.Unspecified; }
        }

        public bool IsProductModeSupported(string productMode)
        {
            if (productMode == null)
            {
                throw new ArgumentNullException("productMode");
            }

            // Example: with Deny and the list {"Test"}, the input "test" matches ignoring case and
            // gives false, while "Normal" gives true.
            switch (this.Type)
            {
                case ConstraintType.Allow:
                    return Contains(this.productModes, productMode, StringComparison.OrdinalIgnoreCase);
                case ConstraintType.Deny:
                    return !Contains(this.productModes, productMode, StringComparison.OrdinalIgnoreCase);
                // Unspecified, or any value outside the three named members, accepts every mode.
                default:
                    return true;
            }
        }

        internal ReadOnlyCollection<string> GetProductModes()
        {
            return this.productModes;
        }

        /// <summary>
        /// Returns false for an empty collection, so an empty Allow list rejects every mode and an
        /// empty Deny list accepts every mode.
        /// </summary>
        private static bool Contains(IEnumerable<string> stringCollection, string value, StringComparison comparisonType)
        {
            return stringCollection.Any((item) => value.Equals(item, comparisonType));
        }
    }
}
