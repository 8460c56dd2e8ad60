/*
 * Holds a bus name, its friendly name, the connectivity media and a sequence of parameters, and
 * rejects a null sequence. The sequence is stored as given and copied into a new array on each
 * read of Parameters.
 */
namespace FuseUINext
{
  using System;
  using System.Collections.ObjectModel;
  using System.Linq;

  using Nokia.Fuse;

  public class FuseMediaConfiguration
  {
    private readonly ConnectivityMedia connectivityMedia;
    private readonly System.Collections.Generic.IEnumerable<FuseMediaParameter> parameters;

    internal FuseMediaConfiguration(string busName, string busFriendlyName, ConnectivityMedia connectivityMedia, System.Collections.Generic.IEnumerable<FuseMediaParameter> parameters)
    {
      if (parameters == null)
      {
        throw new ArgumentNullException("parameters");
      }
      this.BusName = busName;
      this.BusFriendlyName = busFriendlyName;
      this.connectivityMedia = connectivityMedia;
      this.parameters = parameters;
    }

    public ConnectivityMedia ConnectivityMedia
    {
      get
      {
        return this.connectivityMedia;
      }
    }

    public string BusName { get; private set; }

    public string BusFriendlyName { get; private set; }

    public ReadOnlyCollection<FuseMediaParameter> Parameters
    {
      get
      {
        // Each read enumerates the stored sequence again, so a deferred query such as the one
        // built in GetConfiguration is evaluated anew every time.
        return Array.AsReadOnly(this.parameters.ToArray()); 
      }
    }
  }
}
