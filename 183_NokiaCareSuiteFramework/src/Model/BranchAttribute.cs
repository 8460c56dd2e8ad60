using System;

namespace Nokia.CareSuite.Framework.Model
{
    /// <summary>
    /// Assembly level attribute specifying the Branch name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class BranchAttribute : Attribute
    {
        /// <summary>
        /// Initialize a new instance of <see cref="BranchAttribute"/> class.
        /// </summary>
        /// <param name="branch">The branch name.</param>
        /// <exception cref="ArgumentNullException"><paramref name="branch"/> is <see langword="null"/>.</exception>
        public BranchAttribute(string branch)
        {
            if (branch == null)
            {
                throw new ArgumentNullException("branch", "Branch name cannot be null.");
            }

            this.Branch = branch;
        }

        /// <summary>
        /// Gets the branch name.
        /// </summary>
        public string Branch { get; private set; }
    }
}
