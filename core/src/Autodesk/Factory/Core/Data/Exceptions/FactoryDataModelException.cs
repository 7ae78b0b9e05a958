using System;
using System.Runtime.Serialization;

namespace Autodesk.Factory.Core.Data.Exceptions
{
    /// <summary>Raised when the factory data model cannot be read from or written to a document.</summary>
    [Serializable]
    public class FactoryDataModelException : Exception
    {
        public FactoryDataModelException()
        {
        }

        public FactoryDataModelException(string message)
            : base(message)
        {
        }

        public FactoryDataModelException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected FactoryDataModelException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
