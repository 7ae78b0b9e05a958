using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Autodesk.Factory.Core.Data.Exceptions;
using Inventor;

namespace Autodesk.Factory.InventorFDMUtility.DataModel
{
    public abstract partial class InventorEntityHandlerBase<TRuntimeEntityType>
    {
        /// <summary>
        /// The document attribute set that FDM_InventorAPI.FactoryData.SetNonCADFactoryModel
        /// writes: one string attribute per entity type name, holding the XML of a
        /// TRuntimeEntityType[].
        /// </summary>
        private const string NonCADFactoryModelSetName = "Autodesk_Factory_NonCADFactoryModel";

        #region IEntityStorage Methods

        /// <summary>
        /// Reads the non-CAD store for this entity type, the list the last StoreEntities wrote. A
        /// document with no store gives an empty list; the list is a new one that callers may
        /// change and hand back to StoreEntities.
        /// </summary>
        public IList<TRuntimeEntityType> GetStoredEntities(Object nativeDocument)
        {
            Document doc = nativeDocument as Document;

            if (null == doc)
            {
                throw new FactoryDataModelException(
                    "Object passed into GetStoredEntities method is not an Inventor document.");
            }

            List<TRuntimeEntityType> storedEntities = new List<TRuntimeEntityType>();
            if (!doc.AttributeSets.get_NameIsUsed(NonCADFactoryModelSetName))
                return storedEntities;

            AttributeSet attrSet = doc.AttributeSets.get_Item(NonCADFactoryModelSetName);
            string typeName = typeof(TRuntimeEntityType).Name;
            if (!attrSet.get_NameIsUsed(typeName))
                return storedEntities;

            string data = attrSet.get_Item(typeName).Value as string;
            if (String.IsNullOrEmpty(data))
                return storedEntities;

            using (StringReader reader = new StringReader(data))
            {
                storedEntities.AddRange((TRuntimeEntityType[])new XmlSerializer(typeof(TRuntimeEntityType[])).Deserialize(reader));
            }

            return storedEntities;
        }

        #endregion
    }
}
