using System;
using System.Net;

using Nokia.CareSuite.Framework.Diagnostics;

namespace Nokia.CareSuite.Framework.Model
{
  /// <summary>
  /// Defines a proxy
  /// </summary>
  public sealed class ProxySettings : IWebProxy, IEquatable<ProxySettings>, IEquatable<IWebProxy>
  {
    private string address;
    private string password;
    private string port;
    private ProxyMode proxyMode;
    private string userName;
    private EventHandler<EventArgs> dataChanged;

    /// <summary>
    /// Occurs when [data changed].
    /// </summary>
    [Obsolete]
    public event EventHandler<EventArgs> DataChanged
    {
      add
      {
        EventHandler<EventArgs> eventDelegate = this.dataChanged;
        EventHandler<EventArgs> eventLocalDelegate;
        do
        {
          eventLocalDelegate = eventDelegate;
          EventHandler<EventArgs> newEventDelegate = (EventHandler<EventArgs>)Delegate.Combine(eventLocalDelegate, value);
          eventDelegate = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.dataChanged, newEventDelegate, eventLocalDelegate);
        }
        while (eventDelegate != eventLocalDelegate);
      }
      remove
      {
        EventHandler<EventArgs> eventDelegate = this.dataChanged;
        EventHandler<EventArgs> eventLocalDelegate;
        do
        {
          eventLocalDelegate = eventDelegate;
          EventHandler<EventArgs> newEventDelegate = (EventHandler<EventArgs>)Delegate.Remove(eventLocalDelegate, value);
          eventDelegate = System.Threading.Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.dataChanged, newEventDelegate, eventLocalDelegate);
        }
        while (eventDelegate != eventLocalDelegate);
      }
    }

    /// <summary>
    /// Gets or sets the address.
    /// </summary>
    /// <value>
    /// The address.
    /// </value>
    public string Address
    {
      get
      {
        return address;
      }
      set
      {
        address = value;
        FireDataChangedEvent();
      }
    }

    /// <summary>
    /// Gets or sets the password.
    /// </summary>
    public string Password
    {
      get
      {
        return password;
      }
      set
      {
        password = value;
        FireDataChangedEvent();
      }
    }
    /// <summary>
    /// Gets or sets the port.
    /// </summary>
    public string Port
    {
      get
      {
        return port;
      }
      set
      {
        port = value;
        FireDataChangedEvent();
      }
    }
    /// <summary>
    /// Gets or sets the proxy mode.
    /// </summary>
    public ProxyMode ProxyMode
    {
      get
      {
        return proxyMode;
      }
      set
      {
        proxyMode = value;
        FireDataChangedEvent();
      }
    }
    /// <summary>
    /// Gets or sets a value indicating whether to not fire <see cref="DataChanged"/> event.
    /// </summary>
    /// <value>
    /// 	<c>true</c> to not fire <see cref="DataChanged"/> event; otherwise, <c>false</c>.
    /// </value>
    public bool SupressDataChangedEvents { get; set; }
    /// <summary>
    /// Gets or sets the username.
    /// </summary>
    public string UserName
    {
      get
      {
        return userName;
      }
      set
      {
        userName = value;
        FireDataChangedEvent();
      }
    }

    #region Public Methods
    public ICredentials Credentials
    {
      get
      {
        if (string.IsNullOrEmpty(userName) && string.IsNullOrEmpty(password))
        {
          return null;
        }
        return new NetworkCredential(userName, password);
      }

      set { }
    }

    /// <summary>
    /// Creates the URL based on the supplied settings.
    /// </summary>
    /// <param name="proxySettings">The proxy settings.</param>
    /// <returns>proxy server url</returns>
    [Obsolete]
    public static string CreateUrl(ProxySettings proxySettings)
    {
      if (proxySettings == null)
      {
        throw new ArgumentNullException(Nokia.CareSuite.Framework.Properties.Resources.ArgumentNullException_ProxySettings_CreateUrl_ProxySettings);
      }
      if (string.IsNullOrEmpty(proxySettings.Address))
      {
        throw new ArgumentNullException(Nokia.CareSuite.Framework.Properties.Resources.ArgumentNullException_ProxySettings_CreateUrl_Address);
      }

      string serverUrl = Uri.UriSchemeHttp + Uri.SchemeDelimiter;

      if (!string.IsNullOrEmpty(proxySettings.UserName))
      {
        serverUrl = serverUrl + proxySettings.UserName + ":";

        string decryptedPassword = XOREncryptDecrypt.Decrypt(proxySettings.Password);
        if (!string.IsNullOrEmpty(decryptedPassword))
        {
          serverUrl += decryptedPassword;
        }
        serverUrl += "@";
      }
      serverUrl += StripHttp(proxySettings.Address);

      if (!string.IsNullOrEmpty(proxySettings.Port))
      {
        serverUrl = serverUrl.TrimEnd('/');
        serverUrl = serverUrl + ":" + proxySettings.Port;
      }

      return serverUrl;
    }
    /// <summary>
    /// Strips HTTP from the supplied server string
    /// </summary>
    /// <param name="address">server</param>
    /// <returns>stripped server address</returns>
    [Obsolete]
    public static string StripHttp(string address)
    {
      return address.Replace("http://", String.Empty);
    }
    
    /// <summary>
    /// Gets the proxy.
    /// </summary>
    /// <param name="destination">The destination.</param>
    /// <returns>A uri</returns>
    /// <exception cref="ArgumentException">The address is empty.</exception>
    public Uri GetProxy(Uri destination)
    {
      if (string.IsNullOrEmpty(address))
      {
        throw new ArgumentException("address should not be empty");
      }
      
      string buildingAddress = string.IsNullOrEmpty(address) || address.StartsWith(Uri.UriSchemeHttp) ? address : prefix + address;

      var uriBuilder = new UriBuilder(buildingAddress);

      var intPort = 0;
      if (Int32.TryParse(port, System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.InvariantInfo, out intPort))
      {
        uriBuilder.Port = intPort;
      }

      if (!string.IsNullOrEmpty(password))
      {
        uriBuilder.Password = Uri.EscapeDataString(password);
      }

      if (!string.IsNullOrEmpty(userName))
      {
        uriBuilder.UserName = Uri.EscapeDataString(UserName);
      }

      return uriBuilder.Uri;

    }
    /// <summary>
    /// Determines whether the specified host should bypass Proxy.
    /// </summary>
    /// <param name="host">The host.</param>
    /// <returns>
    /// 	<c>true</c> if the specified host is bypassed; otherwise, <c>false</c>.
    /// </returns>
    public bool IsBypassed(System.Uri host)
    {
      return false;
    }
    public bool Equals(ProxySettings other)
    {
      return other != null &&
        this.proxyMode == other.ProxyMode &&
        this.address == other.Address &&
        this.Port == other.Port &&
        this.userName == other.UserName &&
        this.password == other.Password;
    }
    public bool Equals(IWebProxy other)
    {
      bool result = false;

      switch (this.ProxyMode)
      {
        case ProxyMode.None:
          result = other == null;
          break;

          // Configure the Servicing Application to connect to the Framework Repository services using the Phone's Proxy Settings
        case ProxyMode.System:
          if (other != null)
          {
            ProxySettings otherSettings = other as ProxySettings;
            if (otherSettings == null)
              result = true;
            else
              result = this.proxyMode == otherSettings.ProxyMode;
          }
          break;

        case ProxyMode.Manual:
          ProxySettings otherProxySettings = other as ProxySettings;
          // Make sure every property is the same as the other's.
          result = otherProxySettings != null &&
            this.proxyMode == otherProxySettings.ProxyMode &&
            this.address == otherProxySettings.Address &&
            this.Port == otherProxySettings.Port &&
            this.userName == otherProxySettings.UserName &&
            this.password == otherProxySettings.Password;
          break;
      }
      return result;
    }
    #endregion

    #region Private fields
    private readonly string prefix = Uri.UriSchemeHttp + Uri.SchemeDelimiter;
    #endregion

    private void FireDataChangedEvent()
    {
      if (this.SupressDataChangedEvents)
      {
        return;
      }
      EventHandler<EventArgs> fireDataChanged = this.dataChanged;
      if (fireDataChanged != null)
      {
        fireDataChanged(this, EventArgs.Empty);
      }
    }
  }
}
