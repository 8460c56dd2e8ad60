/*
 * Holds the user name, password, server configuration and proxy settings for a login. UserName and
 * Password start empty and ignore null assignments, so reading them never yields null. The
 * remaining properties are plain auto-properties that start as null or false.
 */
namespace Nokia.CareSuite.WinForms.Model
{
    using Nokia.Enterprise.Repository;

    public class LoginInfo
    {
        private string userName = string.Empty;
        private string password = string.Empty;

        public LoginInfo()
        {
        }

        #region Properties

        public string UserName
        {
            get
            {
                return this.userName;
            }
            set
            {
                // A null assignment is dropped and the earlier value kept. An empty string is
                // accepted.
                if (null != value)
                {
                    this.userName = value;
                }
            }
        }

        public string Password
        {
            get
            {
                return this.password;
            }
            set
            {
                if (null != value)
                {
                    this.password = value;
                }
            }
        }

        public bool IsEmptyLogin
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets database server configurations.
        /// </summary>
        public ServerConfiguration ServerConfiguration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets proxy information.
        /// </summary>
        public Framework.Model.ProxySettings Proxy
        {
            get;
            set;
        }

        #endregion
    }

}
