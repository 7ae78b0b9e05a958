/*
 * A serializable PreferencesException subtype whose constructors add no state and pass their
 * arguments straight to the base class, so callers can catch this case apart from other preference
 * errors.
 */
using System;
using System.Runtime.Serialization;

namespace Autodesk.Factory.Common.Preferences
{
    /// <summary>
    /// This exception is thrown when no Inventor preferences are available.
    /// </summary>
    [Serializable]
    public class NoInventorPreferencesException : PreferencesException
    {
        public NoInventorPreferencesException()
        {
        }

        public NoInventorPreferencesException(string message) : base(message)
        {
        }

        public NoInventorPreferencesException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception during deserialization; since the class declares no fields, the
        /// base constructor reads everything needed.
        /// </summary>
        protected NoInventorPreferencesException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
