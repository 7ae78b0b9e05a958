/*
 * Keeps a point cloud's id, layer name, color scheme, stylization number and intensity-gradient
 * flag in the XML stored on an Inventor point cloud. Construction sets defaults and then attaches
 * the point cloud, which reads any stored values over those defaults. Write on the base class
 * later calls WriteData to save the current values. Each value sits in the VAL attribute of its
 * own child element.
 */
using System;

namespace Autodesk.Factory.Common.AppData.Component
{
   public class PointCloudObject : PersistentDataObject
   {
      /// <summary>
      /// Written as the Version attribute of the ObjectData element; ReadData does not check it.
      /// </summary>
      private const long VERSION_CURRENT = 1L;

      #region Additional XML Node names

      private const string XML_NODE_LAYER = "Layer";
      private const string XML_NODE_COLORSCHEME = "ColorScheme";
      private const string XML_NODE_STYLIZATION = "Stylization";
      private const string XML_NODE_INTENSITYGRADIENT = "IntensityGradient";
      #endregion XML Node names

      #region Constructor

      public PointCloudObject(Inventor.PointCloud pointCloud)
      {
         // The defaults are set first, because assigning the storage object triggers Read, which
         // then replaces them with any stored Stylization and IntensityGradient.
         Stylization = 0;
         IntensityGradient = true;
         StorageObject = pointCloud;
      }

      #endregion Constructor

      #region PersistentDataObject overrides
      public override DataObjectType ObjectType
      {
         // The base class uses this number to find and replace only this type's ObjectData element
         // when writing.
         get { return Common.AppData.DataObjectType.kDOTPointCloud; }
      }

      public override long Version
      {
         get { return VERSION_CURRENT; }
      }

      #endregion PersistentDataObject overrides

      #region object data properties
      public string Id { get; set; }

      public string LayerName { get; set; }

      public string ColorScheme { get; set; }

      public int Stylization { get; set; }

      public bool IntensityGradient { get; set; }
      #endregion object data properties

      #region PersistentDataObject overrides

      protected override void ReadData(System.Xml.XmlNode node)
      {
         if (node == null)
            throw new ArgumentNullException("node");

         base.ReadData(node);

         var elementNode = node.CreateNavigator();

         // Each // path searches from the document root, so the first element of that name
         // anywhere in the stored XML is used. A missing element leaves the property as it was.
         var valueNode = elementNode.SelectSingleNode("//Id");
         if (valueNode != null)
            Id = valueNode.GetAttribute(Common.AppData.Constants.XML_PROPERTY_VALUE, string.Empty);
         
         valueNode = elementNode.SelectSingleNode("//Layer");
         if (valueNode != null)
            LayerName = valueNode.GetAttribute(Common.AppData.Constants.XML_PROPERTY_VALUE, string.Empty);
         
         valueNode = elementNode.SelectSingleNode("//ColorScheme");
         if (valueNode != null)
            ColorScheme = valueNode.GetAttribute(Common.AppData.Constants.XML_PROPERTY_VALUE, string.Empty);

         // Stylization keeps its earlier value (0 after construction) when the element is missing,
         // its VAL is empty, or the text is not an integer, such as "abc".
         valueNode = elementNode.SelectSingleNode("//Stylization");
         if (valueNode != null)
         {
            int styleValue;
            string valStr = valueNode.GetAttribute(Common.AppData.Constants.XML_PROPERTY_VALUE, string.Empty);
            if (!string.IsNullOrEmpty(valStr) && Int32.TryParse(valStr, out styleValue))
               Stylization = styleValue;
         }
         valueNode = elementNode.SelectSingleNode("//IntensityGradient");
         if (valueNode != null)
         {
            bool bValue;
            string valStr = valueNode.GetAttribute(Common.AppData.Constants.XML_PROPERTY_VALUE, string.Empty);
            // Boolean.TryParse accepts True or False in any letter case, so the True/False text
            // that WriteData writes reads back correctly.
            if (!string.IsNullOrEmpty(valStr) && Boolean.TryParse(valStr, out bValue))
               IntensityGradient = bValue;
         }
      }

      protected override void WriteData(System.Xml.XmlNode node)
      {
         if (node == null)
            throw new ArgumentNullException("node");

         base.WriteData(node);

         System.Xml.XmlDocument doc = node.OwnerDocument;
         System.Xml.XmlElement tmpElement;

         // Id is always written, even when it is empty.
         tmpElement = doc.CreateElement(Common.AppData.Constants.XML_NODE_ID);
         tmpElement.SetAttribute(Common.AppData.Constants.XML_PROPERTY_VALUE, Id);
         node.AppendChild(tmpElement);

         // Layer and ColorScheme elements are left out when empty, so a later read leaves those
         // properties unchanged.
         if (!string.IsNullOrEmpty(LayerName))
         {
            tmpElement = doc.CreateElement(XML_NODE_LAYER);
            tmpElement.SetAttribute(Common.AppData.Constants.XML_PROPERTY_VALUE, LayerName);
            node.AppendChild(tmpElement);         
         }

         if (!string.IsNullOrEmpty(ColorScheme))
         {
            tmpElement = doc.CreateElement(XML_NODE_COLORSCHEME);
            tmpElement.SetAttribute(Common.AppData.Constants.XML_PROPERTY_VALUE, ColorScheme);
            node.AppendChild(tmpElement);
         }

         // Stylization and IntensityGradient are always written, for example VAL="2" and
         // VAL="True".
         tmpElement = doc.CreateElement(XML_NODE_STYLIZATION);
         tmpElement.SetAttribute(Common.AppData.Constants.XML_PROPERTY_VALUE, Stylization.ToString());
         node.AppendChild(tmpElement);
                  
         tmpElement = doc.CreateElement(XML_NODE_INTENSITYGRADIENT);
         tmpElement.SetAttribute(Common.AppData.Constants.XML_PROPERTY_VALUE, IntensityGradient.ToString());
         node.AppendChild(tmpElement);
      }

      #endregion PersistentDataObject overrides
   }
}
