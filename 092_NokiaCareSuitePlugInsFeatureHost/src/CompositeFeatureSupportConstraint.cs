namespace Nokia.CareSuite.PlugIns.FeatureHost
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.PlugIns.FeatureSupportConfigurationReader;


    /// <summary>
    /// Represents a composition of multiple constraints that have to be evaluated.
    /// </summary>
    public sealed class CompositeFeatureSupportConstraint : IFeatureSupportConstraint
    {
        private readonly IEnumerable<IFeatureSupportConstraint> constraints;


        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeFeatureSupportConstraint"/> class.
        /// </summary>
        /// <param name="constraints">Constraints.</param>
        public CompositeFeatureSupportConstraint(params IFeatureSupportConstraint[] constraints) : this((IEnumerable<IFeatureSupportConstraint>)constraints) {}


        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeFeatureSupportConstraint"/> class.
        /// </summary>
        /// <param name="constraints">Constraints.</param>
        public CompositeFeatureSupportConstraint(IEnumerable<IFeatureSupportConstraint> constraints)
        {
            if (constraints == null)
            {
                this.constraints = new IFeatureSupportConstraint[0];
            }
            else if (constraints is IList<IFeatureSupportConstraint>)
            {
                var copy = new IFeatureSupportConstraint[((IList<IFeatureSupportConstraint>)constraints).Count];
                ((IList<IFeatureSupportConstraint>)constraints).CopyTo(copy, 0);
                this.constraints = copy;
            }
            else
            {
                this.constraints = new List<IFeatureSupportConstraint>(constraints).ToArray();
            }
        }


        #region Implementation of IFeatureSupportConstraint

        /// <summary>
        /// Determines whether a feature implementation satisfies the supplied constraint.
        /// </summary>
        /// <param name="implementation">A feature implementation.</param>
        /// <param name="configuration">A feature support configuration.</param>
        /// <returns><c>true</c> if the feature implementation satisfies the constraint, otherwise <c>false</c>.</returns>
        public bool IsSatisfied(FeatureImplementation implementation, IFeatureSupportConfiguration configuration)
        {
            if (implementation == null)
            {
                throw new ArgumentNullException("implementation");
            }

            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            foreach (IFeatureSupportConstraint constraint in this.constraints)
            {
                if (!constraint.IsSatisfied(implementation, configuration))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
