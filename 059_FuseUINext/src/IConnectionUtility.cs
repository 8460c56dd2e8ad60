/*
 * Declares helpers for deriving a next name and testing connection identifiers against a
 * predicate.
 */
using System;
using Nokia.Fuse;

namespace FuseUINext
{
    public interface IConnectionUtility
    {
        string GetNextName(string busFriendlyName);

        bool ConnectionIdentifierExists(Predicate<ConnectionIdentifier> match);
    }
}
