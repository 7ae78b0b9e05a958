// The product's own asset-property export (missing from the sources), written from its callers.
using System.Collections.Generic;
using System.IO;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Core.Utilities;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.Core.ExportProperties
{
    public static class ExportAssetPropertiesUtil
    {
        /// <summary>
        /// The import reads rows back through this same map name, so both sides must use it.
        /// </summary>
        public const string MapName = "AssetProperties_Map";

        /// <summary>Writes one row per property of each instance's editable property groups (Category
        /// holds the group) into the workbook's asset-properties map; overwrite replaces an existing file.</summary>
        public static void Export(FactoryLayoutModel layout, string fileName, bool overwrite)
        {
            // Each row carries the instance EntityId and the group name in Category, which the
            // import uses to find the property again.
            ExcelInstancePropertyModel rows = new ExcelInstancePropertyModel { InstancePropertyList = new List<ExcelProperty>() };
            foreach (FactoryAssetInstanceModel instance in layout.AssetInstanceList)
            {
                foreach (PropertyGroup group in instance.InstanceProperties.InstancePropertyGroups)
                {
                    // EditableByUser is always true below, because rows come only from editable
                    // groups.
                    if (!group.PropertySetEditable)
                        continue;
                    foreach (Property property in group.Properties)
                    {
                        rows.InstancePropertyList.Add(new ExcelProperty
                        {
                            InstanceID = instance.EntityId,
                            Name = property.InvariantName,
                            DataType = property.DataType,
                            Value = property.Value,
                            Category = group.InvariantName,
                            EditableByUser = true
                        });
                    }
                }
            }

            // Without overwrite, an existing workbook is kept and the rows are imported into it.
            if (overwrite && File.Exists(fileName))
                File.Delete(fileName);
            // The rows go through a temporary XML file, which Excel imports with the map.
            string xml = FileUtil.GetTemporaryFilePath("xml");
            SerializableUtil.Save(rows, xml, SerializableUtil.XmlSettings.IgnoreWhitespace);
            using (ExcelHelper excel = new ExcelHelper(fileName))
            {
                // A file that does not exist, whether it never existed or was deleted above, is
                // first saved as an empty workbook so that OpenWorkbook has something to open.
                if (!File.Exists(fileName))
                    excel.ExcelApplication.Workbooks.Add().SaveAs(fileName);
                excel.OpenWorkbook();
                excel.ImportXmlWithXmlMap(xml, MapName);
                excel.CloseWorkbook();
            }
            // The temporary XML is deleted only after the workbook has been closed.
            File.Delete(xml);
        }
    }
}
