/*
 * Abstract base for model objects backed by a drawing object. It holds the owning container and a
 * typed id, and reads Guid and DisplayName from the database object through that id on each
 * access. Renames write through the id and then notify the container. Equality and hashing both
 * rest on the ObjectId, so two wrappers of the same drawing object compare equal. Only DisplayName
 * is a data member, serialized as "Name".
 */
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Models;
using System;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.Runtime;
using Object = Autodesk.Factory.AutoCAD.Models.Object;

namespace Autodesk.Factory.Models 
{
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Autodesk.Factory.Models")]
    public abstract class FactoryObject : IEquatable<FactoryObject>
    {
        internal FactoryObject(ModelsContainer parentContainer, Autodesk.AutoCAD.DatabaseServices.ObjectId objectId)
        {
            if (parentContainer == null) throw new ArgumentNullException("parentContainer");
            ParentContainer = parentContainer;

            // A null ObjectId is rejected, so every instance refers to some database object.
            if (objectId.IsNull) throw new ArgumentNullException("objectId");
            m_objectId = new ObjectId<Object>(objectId);
        }

        public readonly ModelsContainer ParentContainer;
        readonly ObjectId<Object> m_objectId;
        ObjectId<Object> TypedObjectId { get { return m_objectId; } }
        /// <summary>
        /// Relies on a conversion from ObjectId&lt;Object&gt; back to the database ObjectId.
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.ObjectId ObjectId { get { return this.TypedObjectId; } }
        public Guid Id
        {
            get
            {
                return TypedObjectId.Use(theObject => theObject.Guid);
            }
        }
        [DataMember(Name = "Name", Order = 0)]
        public string DisplayName
        {
            get
            {
                return TypedObjectId.Use(theObject => theObject.DisplayName);
            }
            set
            {
                // The name is written before the event fires, so listeners read the new name; the
                // event fires on every set.
                TypedObjectId.UseForWrite(theObject => theObject.DisplayName = value);
                ParentContainer.FireFactoryObjectRenamed(this);
            }
        }

        #region Equality
        public override bool Equals(object obj)
        {
            return EqualsUtilities.IsEqual(this, obj);
        }

        public bool Equals(FactoryObject other)
        {
            if ((object)other == null)
                return false;

            // Matches GetHashCode, which also uses only ObjectId.
            return other.ObjectId.Equals(ObjectId);
        }

        #region Operators

        public static bool operator ==(FactoryObject left, FactoryObject right)
        {
            return EqualsUtilities.OperatorEquals(left, right);
        }

        public static bool operator !=(FactoryObject left, FactoryObject right)
        {
            return !(left == right);
        }

        #endregion

        public override int GetHashCode()
        {
            return ObjectId.GetHashCode();
        }

        #endregion
    }
}
