/*
 * Wraps one media parameter for editing. The constructor copies name, value, description, friendly
 * name and category from the given parameter. For array-constrained types it also turns the
 * allowed values into strings for a selection list. Validation runs through the IDataErrorInfo
 * indexer, which checks CurrentValue against the parameter's type and limits and sets IsValid as a
 * side effect. For the port and server-name parameters, the indexer invokes the supplied callback
 * and returns whatever message has been stored through the Error setter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Nokia.Fuse;

namespace FuseUINext
{
    public class MediaParameter : ViewModelBase, IDataErrorInfo
    {
        private readonly string friendlyName;
        private readonly FuseMediaParameter fuseMediaParameter;
        private readonly IEnumerable<string> availableValues;
        private readonly string name;
        private readonly string category;
        private readonly bool readOnly;
        private readonly Action validateServerPort;
        private readonly string description;

        private string currentValue;
        private string errorMessage;

        /// <summary>
        /// IsValid starts true, so Error is empty before the first validation.
        /// </summary>
        public MediaParameter(FuseMediaParameter fuseMediaParameter, bool isReadOnly, Action validateServerPort)
        {
            IsValid = true;
            readOnly = isReadOnly;
            this.validateServerPort = validateServerPort;
            name = fuseMediaParameter.Name;
            currentValue = fuseMediaParameter.Value;
            description = fuseMediaParameter.Description;
            friendlyName = fuseMediaParameter.FriendlyName;
            category = fuseMediaParameter.Category;
            switch (fuseMediaParameter.Type)
            {
                case MediaParameterConstraintType.IntegerArray:
                    // Integer choices are formatted with the invariant culture, so 115200 becomes
                    // "115200" in any locale. Select is deferred, so the strings are produced
                    // again each time AvailableValues is enumerated.
                    availableValues = fuseMediaParameter.IntegerArrayAllowedValues.Select(value =>
                                                                                        value.ToString(CultureInfo.
                                                                                                           InvariantCulture));
                    break;
                case MediaParameterConstraintType.StringArray:
                    availableValues = fuseMediaParameter.StringArrayAllowedValues;
                    break;
                // Other constraint types leave AvailableValues null.
                default:
                    break;
            }

            this.fuseMediaParameter = fuseMediaParameter;
        }

        public string FriendlyName
        {
            get
            {
                return friendlyName;
            }
        }

        public IEnumerable<string> AvailableValues
        {
            get
            {
                return availableValues;
            }
        }

        public bool IsValid { get; set; }

        public string Description
        {
            get
            {
                return description;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string CurrentValue
        {
            get
            {
                return currentValue;
            }
            set
            {
                // A change notification is raised on every set, even when the new value equals the
                // old one.
                currentValue = value;
                OnPropertyChanged("CurrentValue");
            }
        }

        #region IDataErrorInfo Members

        public string Error
        {
            get
            {
                // The getter does not use the stored errorMessage; it reports a fixed text based
                // only on IsValid, as last set by the indexer.
                if (IsValid)
                    return String.Empty;
                return "CurrentValue not valid";
            }
            set
            {
                // The setter stores the message that the indexer returns for PORT_NUM and
                // NET_SERV_NAME, and it raises a CurrentValue change only when the message differs
                // from the stored one.
                if (value != errorMessage)
                {
                    errorMessage = value;
                    OnPropertyChanged("CurrentValue");
                }
            }
        }

        public string Category
        {
            get { return category; }
        }

        public bool IsReadOnly
        {
            get
            {
                return readOnly;
            }
        }

        /// <summary>
        /// Returns an error message string to indicate what is incorrect 
        /// about the specified column.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "CurrentValue")
                {
                    // Spaces and colons are rejected for every parameter type before any type
                    // check, so "COM 1" and "a:b" both fail here.
                    if (currentValue.Any(c => c == ':' || c == ' '))
                    {
                        IsValid = false;
                        return "Illegal characters (space or colon)";
                    }

                    if (fuseMediaParameter.Type == MediaParameterConstraintType.Integer)
                    {
                        long outNumericValue;
                        // Integer values must parse as a long; "12a" fails here before any range
                        // check.
                        if (!long.TryParse(currentValue, out outNumericValue))
                        {
                            IsValid = false;
                            return "Invalid integer value";
                        }
                        // The range is enforced only when neither bound is -1. With MinValue 1 and
                        // MaxValue 10, "0" and "11" fail and "5" passes; if either bound is -1,
                        // any long is accepted.
                        if ((fuseMediaParameter.MaxValue != -1 && fuseMediaParameter.MinValue != -1) &&
                            (outNumericValue > fuseMediaParameter.MaxValue || outNumericValue < fuseMediaParameter.MinValue))
                        {
                            IsValid = false;
                            return "Invalid integer value";
                        }

                    }

                    else if (fuseMediaParameter.Type == MediaParameterConstraintType.String && currentValue.Length >
                        fuseMediaParameter.MaxLength && fuseMediaParameter.MaxLength != -1)
                    {
                        // Strings longer than MaxLength fail unless MaxLength is -1; with
                        // MaxLength 4, "abcde" fails here.
                        IsValid = false;
                        return "Parameter to long";
                    }
                    // For these two names the callback runs on each validation that passed the
                    // checks above. The message stored through the Error setter then decides the
                    // result, and a null or empty message counts as valid.
                    if ((name == "PORT_NUM") || (name == "NET_SERV_NAME"))
                    {
                        validateServerPort();
                        if (!String.IsNullOrEmpty(errorMessage))
                        {
                            IsValid = false;
                            return errorMessage;
                        }
                    }
                }

                // Reached when all checks pass or for any other column name; resetting IsValid
                // here clears a failure left by an earlier value.
                IsValid = true;
                return null;
            }
        }

        #endregion
    }
}
