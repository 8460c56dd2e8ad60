using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Nokia.Fuse
{
    /// <summary>
    /// Provides means to present lists of connectivity media specific key -> value
    /// configuration parameters. Also provides an ability to parse these configurations
    /// from connectivity media scanning results.
    /// 
    /// These configurations are parsed
    /// from a scan string (produced by the <see cref="IConnectivityMediaScanner"/>), where parameters
    /// generally follow the pattern of 'Param1:Value1;Param2:Value2;' etc.
    /// </summary>
    public class ConnectivityMediaConfiguration
    {
        private readonly List<ConnectivityMediaParameter> parameters = new List<ConnectivityMediaParameter>();

        /// <summary>
        /// Initializes an instance of <see cref="ConnectivityMediaConfiguration"/>
        /// </summary>
        public ConnectivityMediaConfiguration()
        {
        }

        /// <summary>
        /// Gets a list of <see cref="ConnectivityMediaParameter"/>s read-only. These represent the configuration.
        /// </summary>
        public ReadOnlyCollection<ConnectivityMediaParameter> ConnectivityMediaParameters
        {
            get
            {
                var parameterArray = new ConnectivityMediaParameter[parameters.Count];
                parameters.CopyTo(parameterArray);
                return System.Array.AsReadOnly(parameterArray);
            }
        }

        /// <summary>
        /// Parses a configuration from a media specific string. Parameters are
        /// separated with ';' and the format for a param is 'Param1:Value1'.
        /// </summary>
        /// <param name="configurationString">the configuration to parse</param>
        /// <returns>the resulting configuration</returns>
        public static ConnectivityMediaConfiguration Parse(string configurationString)
        {
            var mediaConfiguration = new ConnectivityMediaConfiguration();
            string[] parameters = configurationString.Split(new[] { ';', ' ' });
            foreach (string paramString in parameters)
            {
                string[] paramNameValue = paramString.Split(new[] { ':' });
                if (paramNameValue.Length == 2)
                {
                    string name = paramNameValue[0];
                    string value = paramNameValue[1];
                    mediaConfiguration.AddParameter(new ConnectivityMediaParameter(name, string.Empty, value));
                }
            }

            return mediaConfiguration;
        }

        /// <summary>
        /// Adds the given parameter to this configuration.
        /// </summary>
        /// <param name="mediaParameter">the parameter to add</param>
        public void AddParameter(ConnectivityMediaParameter mediaParameter)
        {
            parameters.Add(mediaParameter);
        }

        /// <summary>
        /// Presents this configuration as a string. This result can be given to the <see cref="IConnectivityMediaScanner"/>
        /// to do a scan that uses this configuration.
        /// </summary>
        /// <returns>this configuration as a string</returns>
        public override string ToString()
        {
            return string.Join(";", parameters.Select(parameter => parameter.ToString()));
        }
   }
}
