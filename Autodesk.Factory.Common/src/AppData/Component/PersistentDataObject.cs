/*
 * Base for objects that keep their data as XML in a string attribute on an Inventor object.
 * Assigning StorageObject at once runs Read, which finds the ObjectData attribute in the factory
 * attribute set, parses it and passes the document element to the subclass's ReadData. Write
 * stores the subclass's WriteData output as one ObjectData element per object type under an
 * Inventor_Factory root, so several object types can share one attribute. Subclasses supply
 * ObjectType and Version and override ReadData and WriteData.
 */
using System;

namespace Autodesk.Factory.Common.AppData.Component
{
   public abstract class PersistentDataObject
   {
      private object m_storageObject;

      protected PersistentDataObject() { }

      public abstract DataObjectType ObjectType { get; }

      public object StorageObject
      {
         get { return m_storageObject;}
         set
         {
            m_storageObject = value;
            // Because reading happens here, a subclass must set its defaults before assigning the
            // storage object, or the defaults would overwrite what was just read.
            Read(false);
         }
      }

      public abstract long Version { get; }

      public void Read(bool fromTransientAttribute)
      {
         // Read(true) looks in the transient set, while Write only ever writes the regular set.
         var attribSetName = fromTransientAttribute ? Constants.FACTORY_ATTRIBUTE_SET_TRANSIENT_NAME
                                                       : Constants.FACTORY_ATTRIBUTE_SET_NAME;

         var key = Constants.FACTORY_XML_NODE_OBJECTDATA;


         Inventor.AttributeSet attributeSet;
         // A missing set or attribute is not an error: Read returns and the current property
         // values stay as they are.
         if (!Utility.Inv.AttributeUtils.TryGetAttributeSet(Utility.Inv.AttributeUtils.GetAttributeSets(m_storageObject), attribSetName, out attributeSet))
            return;

         Inventor.Attribute xmlDataAttribute;
         if (!Utility.Inv.AttributeUtils.TryGetAttribute(attributeSet, key, out xmlDataAttribute))
            return;

         // A non-string attribute under this key throws, and malformed XML in a string attribute
         // makes LoadXml throw.
         if (xmlDataAttribute.ValueType != Inventor.ValueTypeEnum.kStringType)
            throw new System.InvalidOperationException();

         string value = xmlDataAttribute.Value as string;

         var xmlDocument = new System.Xml.XmlDocument();
         xmlDocument.LoadXml(value);

         // ReadData gets the document element. For XML made by Write, that is the Inventor_Factory
         // root holding every ObjectData child, not this object's own element.
         var node = xmlDocument.DocumentElement;
         ReadData(node);
      }

      public void Write()
      {
         var doc = new System.Xml.XmlDocument();

         var attribSetName = Constants.FACTORY_ATTRIBUTE_SET_NAME;
         var key = Constants.FACTORY_XML_NODE_OBJECTDATA;

         Inventor.AttributeSet attributeSet;
         var attributeSets = Utility.Inv.AttributeUtils.GetAttributeSets(m_storageObject);
         // The set is created on the first write.
         if (!Utility.Inv.AttributeUtils.TryGetAttributeSet(attributeSets, attribSetName, out attributeSet))
            attributeSet = attributeSets.Add(attribSetName, false);

         Inventor.Attribute xmlDataAttribute;
         if (Utility.Inv.AttributeUtils.TryGetAttribute(attributeSet, key, out xmlDataAttribute))
         {
            doc.LoadXml(xmlDataAttribute.Value as string);
            var root = doc.DocumentElement;

            // If the existing value has some other root element, nothing is written and the
            // attribute stays unchanged.
            if(root.Name == Constants.FACTORY_XML_NODE_ROOT)
            {
               // For a point cloud (type 39) this gives ObjectData [@Type = "39"]. It matches only
               // this object type's element, so data stored by other types survives.
               string xpath = string.Format("{0} [@{1} = \"{2}\"]", Constants.FACTORY_XML_NODE_OBJECTDATA, Constants.FACTORY_OBJECT_TYPE,
                                         (int)ObjectType);

               var dataNode = root.SelectSingleNode(xpath);
               if(dataNode!=null)
               {
                  root.RemoveChild(dataNode);
               }

               // The new element goes at the end of the root and carries the current type number
               // and Version.
               var objDataNode = doc.CreateElement(Constants.FACTORY_XML_NODE_OBJECTDATA);
               objDataNode.SetAttribute(Constants.FACTORY_OBJECT_TYPE, ((int)ObjectType).ToString());
               objDataNode.SetAttribute(Constants.FACTORY_XML_ATTR_VERSION, Version.ToString());
               root.AppendChild(objDataNode);

               WriteData(objDataNode);

               root.AppendChild(objDataNode);

               // The whole document, including other types' elements, is stored back as one
               // string.
               xmlDataAttribute.Value = doc.OuterXml;
            }
         }
         else
         {
            // With no attribute yet, a new document holding only this object's element is built
            // and stored as a new string attribute.
            var root= doc.CreateElement(Constants.FACTORY_XML_NODE_ROOT);
            doc.AppendChild(root);

            var objDataNode = doc.CreateElement(Constants.FACTORY_XML_NODE_OBJECTDATA);
            objDataNode.SetAttribute(Constants.FACTORY_OBJECT_TYPE, ((int)ObjectType).ToString());
            objDataNode.SetAttribute(Constants.FACTORY_XML_ATTR_VERSION, Version.ToString());
            root.AppendChild(objDataNode);

            WriteData(objDataNode);

            xmlDataAttribute = attributeSet.Add(key, Inventor.ValueTypeEnum.kStringType, doc.OuterXml);
         }
      }

      /// <summary>
      /// Subclasses call this first; the base only rejects a null node.
      /// </summary>
      protected virtual void ReadData(System.Xml.XmlNode node)
      {
         if(node == null)
            throw new ArgumentNullException("node");
      }
      /// <summary>
      /// By default nothing is written, so the ObjectData element holds only its Type and Version
      /// attributes.
      /// </summary>
      protected virtual void WriteData(System.Xml.XmlNode node)
      {
      }        
   }
}
