using System;
using System.IO;
using System.Xml.Serialization;

namespace Autodesk.Factory.Core.Data.FactoryDataModel.Entities
{
    /// <summary>
    /// Base of every entity of the factory data model that an entity handler reads from or writes
    /// to a host document. EntityId identifies the entity across the in-memory model and the
    /// document; NativeObject is the host object it was read from (never serialized).
    /// </summary>
    public class FactoryEntity
    {
        public FactoryEntity()
        {
        }

        /// <summary>Copies the common entity data (not the native object).</summary>
        public FactoryEntity(FactoryEntity other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            EntityId = other.EntityId;
            Name = other.Name;
        }

        public string EntityId { get; set; }

        public string Name { get; set; }

        /// <summary>The host object (block reference id, occurrence, layer name...).</summary>
        [XmlIgnore]
        public object NativeObject { get; set; }

        /// <summary>
        /// Entities are equal when they are the same entity: of the same type, with the same
        /// EntityId (an entity without an id equals only itself). The native object and the other
        /// data are not compared; EqualsByDeepComparison compares those.
        /// </summary>
        public override bool Equals(object obj)
        {
            FactoryEntity other = obj as FactoryEntity;
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return other != null && other.GetType() == GetType() && !String.IsNullOrEmpty(EntityId) && EntityId == other.EntityId;
        }

        public override int GetHashCode()
        {
            return String.IsNullOrEmpty(EntityId) ? System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this) : EntityId.GetHashCode();
        }

        /// <summary>
        /// True when both entities are of the same type and hold the same serialized data. The
        /// native object is not compared.
        /// </summary>
        public virtual bool EqualsByDeepComparison(FactoryEntity other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (other == null || other.GetType() != GetType())
            {
                return false;
            }
            return SerializeForComparison(this) == SerializeForComparison(other);
        }

        private static string SerializeForComparison(FactoryEntity entity)
        {
            XmlSerializer serializer = new XmlSerializer(entity.GetType());
            using (StringWriter writer = new StringWriter(System.Globalization.CultureInfo.InvariantCulture))
            {
                serializer.Serialize(writer, entity);
                return writer.ToString();
            }
        }
    }
}
