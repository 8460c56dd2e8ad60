/*
 * Holds the name of a light that can be picked as a test target, and compares two targets by that
 * name alone, so separate instances with the same name count as equal.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiLightTest
{
    /// <summary>
    /// Holds information about test target.
    /// </summary>
    public sealed class LightTarget
    {
        /// <summary>
        /// Initializes a new instance of the LightTarget class.
        /// </summary>
        /// <param name="targetName">Target name</param>
        public LightTarget(string targetName)
        {
            Name = targetName;
        }

        /// <summary>
        /// Gets target name.
        /// </summary>
        public string Name { get; private set; }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // The as cast gives null both for a null argument and for an object of another type,
            // so either case returns false instead of throwing.
            LightTarget target = obj as LightTarget;
            if (target == null)
            {
                return false;
            }
            
            // String equality here is ordinal and case-sensitive, so "Keypad" and "keypad" are
            // different targets.
            return Name.Equals(target.Name);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }
}
