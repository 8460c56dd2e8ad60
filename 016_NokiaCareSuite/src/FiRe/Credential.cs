using System;

namespace Nokia.CareSuite.FiRe
{
    /// <summary>
    /// Represents credential to be used for FiRe service authentication.
    /// </summary>
    public sealed class Credential
    {
        private static readonly Credential empty = new Credential(string.Empty, string.Empty);

        private readonly string password;

        private readonly string userName;

        /// <summary>
        /// Initializes a new instance of the <see cref="Credential"/> class.
        /// </summary>
        /// <param name="userName">User name to use for FiRe service authentication. Cannot be <see langword="null"/>.</param>
        /// <param name="password">Password to use for FiRe service authentication. Cannot be <see langword="null"/>.</param>
        public Credential(string userName, string password)
        {
            if (userName == null)
            {
                throw new ArgumentNullException("userName");
            }

            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            this.userName = userName;
            this.password = password;
        }

        /// <summary>
        /// Gets an empty Credential used as default value.
        /// </summary>
        public static Credential Empty
        {
            get
            {
                return empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object is equal to the Empty credential.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return ReferenceEquals(this, empty);
            }
        }

        /// <summary>
        /// Gets the user name to use for FiRe service authentication.
        /// </summary>
        public string UserName
        {
            get
            {
                return userName;
            }
        }

        /// <summary>
        /// Gets the password to use for FiRe service authentication.
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }
        }

        /// <summary>
        /// Returns a new Credential that is a copy of this instance, but with UserName set to newUserName.
        /// </summary>
        /// <param name="newUserName">The user name to use for FiRe service authentication. Cannot be <see langword="null"/>.</param>
        /// <returns>
        /// A new object with the changed value.
        /// -or- The unmodified object, if newUserName is the same as the current value.
        /// </returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newUserName"/> is null.</exception>
        public Credential SetUserName(string newUserName)
        {
            if (userName == newUserName)
            {
                return this;
            }

            return new Credential(newUserName, password);
        }

        /// <summary>
        /// Returns a new Credential that is a copy of this instance, but with Password set to newPassword.
        /// </summary>
        /// <param name="newPassword">The password to use for FiRe service authentication. Cannot be <see langword="null"/>.</param>
        /// <returns>
        /// A new object with the changed value.
        /// -or- The unmodified object, if newPassword is the same as the current value.
        /// </returns>
        /// <exception cref="ArgumentNullException">If <paramref name="newPassword"/> is null.</exception>
        public Credential SetPassword(string newPassword)
        {
            if (password == newPassword)
            {
                return this;
            }

            return new Credential(userName, newPassword);
        }
    }
}
