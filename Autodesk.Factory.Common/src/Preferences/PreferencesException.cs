using System;
using System.Runtime.Serialization;

namespace Autodesk.Factory.Common.Preferences
{
    /// <summary>
    /// Base of the exceptions raised while reading preferences (NoInventorPreferencesException derives from it).
    /// </summary>
    [Serializable]
    public class PreferencesException : System.Exception
    {
        public PreferencesException()
        {
        }

        public PreferencesException(string message) : base(message)
        {
        }

        public PreferencesException(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        protected PreferencesException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
