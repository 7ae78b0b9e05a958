using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Autodesk.Factory.Common.Utility
{
    /// <summary>
    /// The exception that is thrown when user interrupt current operation manually.
    /// </summary>
    [Serializable]
    public class UserInterruptOperationException : System.SystemException
    {
        /// <summary>
        /// Initializes a new instance of the UserInterruptOperationException class.
        /// </summary>
        public UserInterruptOperationException()
            : base()
        { }

        /// <summary>
        /// Initializes a new instance of the UserInterruptOperationException class.
        /// </summary>
        /// <param name="message"> A message that describes the error.</param>
        public UserInterruptOperationException(string message)
            : base(message)
        { }

        /// <summary>
        /// Initializes a new instance of the UserInterruptOperationException class with a specified
        /// error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message"> A message that describes the error.</param>
        /// <param name="inner"> The exception that is the cause of the current exception,
        /// or a null reference (Nothing in Visual Basic) if no inner exception is specified. </param>
        public UserInterruptOperationException(string message, System.Exception inner)
             : base(message, inner)
        { }

        /// <summary>
        /// Initializes a new instance of the UserInterruptOperationException class with serialized data.
        /// </summary>
        /// <param name="info">
        /// The System.Runtime.Serialization.SerializationInfo that holds the serialized
        /// object data about the exception being thrown.
        /// </param>
        /// <param name="context">
        /// The System.Runtime.Serialization.StreamingContext that contains contextual
        /// information about the source or destination.
        /// </param>
        protected UserInterruptOperationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
