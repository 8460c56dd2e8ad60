/*
 * Parses and rebuilds the one supported command-line option, "-url" followed by a value. Parse
 * splits a string on single spaces and hands the pieces to FromStringArray, which keeps the item
 * after the flag, trimmed and lower-cased. ToString writes the option back in the same form, so a
 * URL without spaces survives a round trip.
 */
using System;
using System.Text;

namespace FuseUINext
{
    /// <summary>
    /// Parser for parsing command line parameters.
    /// </summary>
    public class CommandParameters
    {
        private const string FuseServerUrlParameter = "-url";

        private readonly string fuseServerUrl;

        internal CommandParameters(string fuseServerUrl)
        {
            this.fuseServerUrl = fuseServerUrl;
        }

        public string FuseServerUrl
        {
            get
            {
                return this.fuseServerUrl;
            }
        }

        /// <summary>
        /// Parses an arbitary array of strings.
        /// Escape characters are not supported,
        /// and nested strings are not handled.
        /// So, for example creating a CommandParameters
        /// instance from array { "-url", "http://server.example/", "Extra string" }
        /// will cause the FuseServerUrl property to be set to http://server.example/
        /// </summary>
        /// <param name="strings">An array containing the strings to be parsed.</param>
        /// <returns>A CommandParameters instance</returns>
        public static CommandParameters FromStringArray(string[] strings)
        {
            // A null array gives an empty URL, the same result as input without the flag.
            if (strings == null)
            {
                return new CommandParameters(string.Empty);
            }

            string localFuseServerUrl = string.Empty;

            // The loop stops one item short, so a trailing "-url" with no value is ignored. If the
            // flag appears twice, the later value wins: { "-url", "A", "-url", "B" } gives "b".
            for (var i = 0; i < strings.Length - 1; ++i)
            {
                switch (strings[i])
                {
                    case FuseServerUrlParameter:
                        {
                            // The value is not checked, so it may be another flag or an empty
                            // item. With { "-url", "-url", "x" }, index 0 takes "-url" and index 1
                            // then replaces it with "x".
                            localFuseServerUrl = strings[i + 1].Trim().ToLowerInvariant();
                            break;
                        }
                }
            }

            return new CommandParameters(localFuseServerUrl);
        }

        /// <summary>
        /// Parses a string which is supposedly containing all contents
        /// to return in an instance of CommandParameters which can be accessed
        /// by using strongly typed properties.
        /// </summary>
        /// <param name="stringValue">The string containing parameters to parse.</param>
        /// <returns>A CommandParameters instance</returns>
        public static CommandParameters Parse(string stringValue)
        {
            var values = string.IsNullOrEmpty(stringValue) ? null : stringValue.Split(new[] { ' ' });
            return CommandParameters.FromStringArray(values);
        }

        /// <summary>
        /// Returns a string that represents the command parameters.
        /// Qouting will not be used, but in the case string parameters
        /// contain no whitespaces, also parsing should work fine.
        /// </summary>
        /// <returns>A string that represents the command parameters</returns>
        public override string ToString()
        {
            // With an empty URL this yields "-url " with a trailing space, which Parse turns back
            // into an empty URL.
            var sb = new StringBuilder();
            sb.Append(FuseServerUrlParameter);
            sb.Append(' ');
            sb.Append(this.fuseServerUrl);
            return sb.ToString();
        }
    }
}
