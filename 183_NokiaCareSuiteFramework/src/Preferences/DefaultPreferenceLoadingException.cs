/*
 * A sealed, serializable exception whose only constructor needs both a message and the inner
 * exception that caused it.
 */
using System;

namespace Nokia.CareSuite.Framework.Preferences
{
    [Serializable]
    public sealed class DefaultPreferenceLoadingException : Exception
    {
        public DefaultPreferenceLoadingException(string message, Exception inner) 
            : base(message, inner)
        {
        }
    }
}
