using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Nokia.CareSuite.WinForms.Properties;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>
    /// Custom constraint that can be attached by the user to a specific <see cref="DataModel"/>.
    /// </summary>
    public abstract class Constraint
    {
        /// <summary>
        /// Provides the implementation for constraint validation.
        /// </summary>
        /// <remarks>
        /// Descendent classes have to take advantage of <see cref="Constraint"/> polymorphism to casting value to proper type.
        /// </remarks>
        public abstract void IsValid(object value, params object[] list);
    }

    /// <summary>
    /// Concrete data model for <see cref="String"/> constraint type.
    /// </summary>
    public sealed class StringLengthConstraint : Constraint
    {
        private readonly int _minimumLength;
        private readonly int _maximumLength;

        /// <summary>
        /// Initializes a new <see cref="StringLengthConstraint"/> using 32767 (= 2^15 -1) as maximum length and 0 as minimum length.
        /// </summary>
        public StringLengthConstraint()
        {
            _minimumLength = 0;
            _maximumLength = 32767;
        }

        /// <summary>
        /// Initializes a new <see cref="StringLengthConstraint"/> using the specified value for maximum length and 0 as minimum length.
        /// </summary>
        public StringLengthConstraint(int maximumLenght)
        {
            _minimumLength = 0;
            _maximumLength = maximumLenght;
        }

        /// <summary>
        /// Initializes a new <see cref="StringLengthConstraint"/> using the specified values for maximum and minimum length.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="minimumLenght"/> is less than zero value.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// The minimum legth is greater than the maximum length.
        /// </exception>
        public StringLengthConstraint(int minimumLenght, int maximumLenght)
        {
            if (minimumLenght < 0)
                throw new ArgumentOutOfRangeException(Resources.StringLengthConstraint_ExceptionMinimum);

            if (minimumLenght > maximumLenght)
                throw new ArgumentOutOfRangeException(Resources.StringLengthConstraint_ExceptionMaximum);

            _minimumLength = minimumLenght;
            _maximumLength = maximumLenght;
        }

        /// <summary>
        /// Validates that the length of the <see cref="String"/> value lies between the minimum and maximum length.
        /// </summary>
        public override void IsValid(object value, params object[] list)
        {
            string s = (string)value;
            if (s.Length < _minimumLength)
                throw new ArgumentOutOfRangeException(Resources.ValueLengthValidation_ExceptionMinimum);
            if (s.Length > _maximumLength)
                throw new ArgumentOutOfRangeException(Resources.ValueLengthValidation_ExceptionMaximum);
        }

        /// <summary>
        /// Gets the minimum allowed string length.
        /// </summary>
        public int MinimumLength
        {
            get { return _minimumLength; }
        }

        /// <summary>
        /// Gets the maximum allowed string length.
        /// </summary>
        public int MaximumLength
        {
            get { return _maximumLength; }
        }
    }

    /// <summary>
    /// Concrete data model for <see cref="String"/> constraint type.
    /// </summary>
    public sealed class StringSetConstraint : Constraint
    {
        private readonly List<string> _valueSet;

        /// <summary>
        /// Initializes a new <see cref="StringSetConstraint"/> using the specified array of accepted <see cref="String"/> values.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="valueSet"/> is null.
        /// </exception>
        public StringSetConstraint(string[] valueSet)
        {
            if(valueSet == null)
                throw new ArgumentNullException(Resources.StringSetConstraint_Exception);

            _valueSet = new List<string>(valueSet);
        }

        /// <summary>
        /// Validates that the <see cref="String"/> value is among the accepted values.
        /// </summary>
        public override void IsValid(object value, params object[] list)
        {
            string s = (string)value;
            if (!_valueSet.Contains(s))
            {
                throw new ArgumentOutOfRangeException(Resources.ValueValidation_ExceptionNotAmongAccepted);
            }
        }

        /// <summary>
        /// Gets the <see cref="String"/>  value set.
        /// </summary>
        public ReadOnlyCollection<String> ValueSet
        {
            get { return _valueSet.AsReadOnly(); }
        }
    }

    /// <summary>
    /// Concrete data model for <see cref="Int32"/> constraint type.
    /// </summary>
    public sealed class IntRangeConstraint : Constraint
    {
        private readonly int _minimum;
        private readonly int _maximum;

        /// <summary>
        /// /// Initializes a new <see cref="IntRangeConstraint"/> using the value 0 as minimum and 100 as maximum.
        /// </summary>
        public IntRangeConstraint()
        {
            _minimum = 0;
            _maximum = 100;
        }

        /// <summary>
        /// Initializes a new <see cref="IntRangeConstraint"/> using 0 as trinimum and the specified value as maximum.
        /// </summary>
        public IntRangeConstraint(int maximum)
        {
            _minimum = 0;
            _maximum = maximum;
        }

        /// <summary>
        /// Initializes a new <see cref="IntRangeConstraint"/> using the specified values as minimum and maximum.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Minimum value exceeds the maximum
        /// </exception>
        public IntRangeConstraint(int minimum, int maximum)
        {
            if (minimum > maximum)
                throw new ArgumentOutOfRangeException(Resources.RangeConstraint_ExceptionMinimumExceedsMaximum);

            _minimum = minimum;
            _maximum = maximum;
        }

        public override void IsValid(object value, params object[] list)
        {
            int i = (Int32)value;
            if (i < _minimum)
                throw new ArgumentOutOfRangeException(Resources.ValueValidation_ExceptionMinimum);
            if (i > _maximum)
                throw new ArgumentOutOfRangeException(Resources.ValueValidation_ExceptionMaximum);
        }

        /// <summary>
        /// Gets the minimum constraint value.
        /// </summary>
        public int Minimum
        {
            get { return _minimum; }
        }

        /// <summary>
        /// Gets the maximum constraint value.
        /// </summary>
        public int Maximum
        {
            get { return _maximum; }
        }
    }

    /// <summary>
    /// A collection of <see cref="Constraint"/> where <see cref="Type"/> works as the key of the collection.
    /// </summary>
    public class ConstraintDictionary : KeyedCollection<Type, Constraint>
    {
        protected override Type GetKeyForItem(Constraint item)
        {
            return item.GetType();
        }
    }
}
