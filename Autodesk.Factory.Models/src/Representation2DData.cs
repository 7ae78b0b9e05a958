/*
 * Holds the 2D entities that represent a resource and converts between database ObjectIds and
 * numeric handle values. Reads come from the ResourceInstance each time. Setting handles resolves
 * them in the container's database and writes the result back to the resource, so the resource
 * stays the source of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.Factory.Models
{
    public class Representation2DData
    {
        private readonly ResourceInstance m_resourceInstance;
        private ObjectId[] m_objectIds;

        public ResourceInstance ResourceInstance
        {
            get { return m_resourceInstance; }
        }

        public IEnumerable<ObjectId> ObjectIds
        {
            get
            {
                // Re-reads the entities from the resource on every access, replacing the array
                // passed to the constructor.
                m_objectIds = ResourceInstance.GetRepresentation2DEntities();
                return m_objectIds;
            }
        }

        public Representation2DData(ResourceInstance resource, ObjectId[] entities)
        {
            if (resource == null)
                throw new ArgumentNullException("resource");
            if (entities == null)
                throw new ArgumentNullException("entities");

            m_resourceInstance = resource;
            m_objectIds = entities;
        }

        public IEnumerable<long> EntityHandles
        {
            get
            {
                // Handles come from the ids fetched when this getter runs, though the projection
                // itself is evaluated lazily.
                return ObjectIds.Select(entity => entity.Handle.Value);
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                List<ObjectId> objectIdsList = new List<ObjectId>();
                foreach (var entityHandle in value)
                {
                    // Handles are looked up without creating new ids, and any that come back null
                    // or invalid are dropped. Setting three handles where one is unknown therefore
                    // stores two entities.
                    ObjectId objectid = ResourceInstance.ParentContainer.Database.GetObjectId(false, new Handle(entityHandle), 0);
                    if (!objectid.IsNull && objectid.IsValid)
                        objectIdsList.Add(objectid);
                }
                m_objectIds = objectIdsList.ToArray();
                // The filtered array replaces the resource's representation as well as this
                // object's field.
                ResourceInstance.SetRepresentation2DEntities(m_objectIds);
            }
        }

        public long BasePointHandle
        {
            get
            {
                return ResourceInstance.BasePointHandle;
            }
        }
    }
}
