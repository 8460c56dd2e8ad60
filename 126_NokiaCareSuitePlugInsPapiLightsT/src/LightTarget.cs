namespace Nokia.CareSuite.PlugIns.PapiLightsTest
{
    /// <summary>
    /// Target of light test.
    /// </summary>
    public sealed class LightTarget
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LightTarget"/> class.
        /// </summary>
        /// <param name="targetName">Name of target.</param>
        public LightTarget(string targetName)
        {
            this.Name = targetName;
        }

        /// <summary>
        /// Gets the name of target.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
        /// Two <see cref="LightTarget"/> objects are considered equal if their Name values are same.
        /// </summary>
        /// <param name="obj">object compared with.</param>
        /// <returns>true if the specified <see cref="object"/> is equal to the current <see cref="object"/>; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            LightTarget other = obj as LightTarget;
            if (other == null)
            {
                return false;
            }

            // Name must be non-null here, or a NullReferenceException is thrown; comparison is
            // ordinal and case-sensitive.
            return this.Name.Equals(other.Name);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            // Hash code is derived from Name, so equal targets get equal hash codes.
            return this.Name == null ? 0 : this.Name.GetHashCode();
        }
    }
}
