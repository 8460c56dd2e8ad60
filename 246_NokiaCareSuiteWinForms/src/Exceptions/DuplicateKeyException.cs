/*
 * Sealed exception carrying only a message; raised for duplicate registrations.
 */
using System;

namespace Nokia.CareSuite.WinForms.Exceptions {

    public sealed class DuplicateKeyException : Exception {

        public DuplicateKeyException(string explanation)
            : base(explanation) {
        }
    }
}
