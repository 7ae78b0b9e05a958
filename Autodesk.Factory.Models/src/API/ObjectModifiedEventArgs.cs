/*
 * Generic event-argument classes that carry changed objects in properties set once by their
 * constructors. Three classes pair the payload with a ModifyCode. The connection variant carries
 * both endpoints, and the optimization-result variant carries only the object.
 */
using System;

namespace Autodesk.Factory.Models.API
{
    public class ObjectModifiedEventArgs<T> : EventArgs
    {
        public T ObjectModified { get; private set; }

        public ModifyCode ChangeCode { get; private set; }

        public ObjectModifiedEventArgs(ModifyCode code, T objectModified)
        {
            this.ObjectModified = objectModified;
            ChangeCode = code;
        }
    }

    /// <summary>
    /// Same shape as ObjectModifiedEventArgs but a separate type, so handlers can tell container
    /// changes from object changes by the argument type.
    /// </summary>
    public class ObjectContainerModifiedEventArgs<T> : EventArgs
    {
        public T ObjectModified { get; private set; }

        public ModifyCode ChangeCode { get; private set; }

        public ObjectContainerModifiedEventArgs(ModifyCode code, T objectModified)
        {
            this.ObjectModified = objectModified;
            ChangeCode = code;
        }
    }

    public class ConnectionModifiedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Source and destination share the single type parameter T.
        /// </summary>
        public T SourceObject { get; private set; }
        public T DestinationObject { get; private set; }

        public ModifyCode ChangeCode { get; private set; }

        public ConnectionModifiedEventArgs(ModifyCode code, T sourceObject, T destinationObject)
        {
            this.SourceObject = sourceObject;
            this.DestinationObject = destinationObject;
            ChangeCode = code;
        }
    }
    public class OptimizationResultModifiedEventArgs<T> : EventArgs
    {
        public T Object { get; private set; }

        public OptimizationResultModifiedEventArgs(T sourceObject)
        {
            this.Object = sourceObject;
        }

    }
}
