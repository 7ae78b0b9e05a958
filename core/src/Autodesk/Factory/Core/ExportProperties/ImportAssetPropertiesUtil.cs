// The product's own asset-property import (missing from the sources), written from its callers.
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Core.Utilities;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.Core.ExportProperties
{
    public static class ImportAssetPropertiesUtil
    {
        /// <summary>Reads the rows written by ExportAssetPropertiesUtil and writes each changed value of
        /// an editable group back to its instance in the host document.</summary>
        public static void Import(FactoryLayoutModel layout, string fileName)
        {
            string xml = FileUtil.GetTemporaryFilePath("xml");
            using (ExcelHelper excel = new ExcelHelper(fileName))
            {
                excel.OpenWorkbook();
                excel.SaveasXml(xml, ExportAssetPropertiesUtil.MapName);
                excel.CloseWorkbook();
            }
            ExcelInstancePropertyModel rows = SerializableUtil.Load<ExcelInstancePropertyModel>(xml);
            File.Delete(xml);

            foreach (ExcelProperty row in rows.InstancePropertyList)
            {
                FactoryAssetInstanceModel instance = layout.AssetInstanceList.FirstOrDefault(i => i.EntityId == row.InstanceID);
                PropertyGroup group = instance == null ? null : instance.InstanceProperties.GetGroup(row.Category);
                Property property = group == null || !group.PropertySetEditable ? null : group.GetProperty(row.Name);
                if (property == null || property.Value == row.Value)
                    continue;
                property.Value = row.Value;
                Host.FactoryDataModelHandler.UpdateAssetInstanceProperty(instance.NativeObject, group.InvariantName, property);
            }
        }
    }
}
