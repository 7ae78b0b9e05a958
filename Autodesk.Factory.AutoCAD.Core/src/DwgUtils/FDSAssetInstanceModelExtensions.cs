/*
 * Extension methods on FactoryAssetInstanceModel that record process data in its instance
 * properties: an included-in-process flag, or a serialized station. The changed properties can
 * then be written back to the drawing object held in NativeObject. Loading reads the station from
 * the in-memory properties only.
 */
using System.Collections.Concurrent;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.DwgUtils
{
    public static class FDSAssetInstanceModelExtensions
    {
        public static void SetIncludedInProcess(this FactoryAssetInstanceModel assetInstance, bool include)
        {
            // With no instance or no properties, nothing is written or saved.
            if (assetInstance == null || assetInstance.InstanceProperties == null)
            {
                return;
            }

            // The flag is stored as the text "1" or "0", typed as Integer.
            assetInstance.InstanceProperties.ProcessPropertiesGroup(true).AddProperty("IncludedInProcess", include ? "1" : "0", string.Empty, PropertyDataType.Integer);

            SaveInstancePropertiesToBlockReference(assetInstance);
        }

        public static void SaveProcessDataOnAssetInstance(this FactoryAssetInstanceModel assetInstance, DMStation station, bool bWriteToBlockReference = false)
        {
            assetInstance.InstanceProperties.SaveProcessDataOnAssetInstance(station);

            // Only the in-memory properties change unless the caller asks for the drawing write.
            if (bWriteToBlockReference)
            {
                SaveInstancePropertiesToBlockReference(assetInstance);
            }
        }

        public static DMStation LoadProcessDataFromAssetInstance(this FactoryAssetInstanceModel assetInstance)
        {
            return assetInstance.InstanceProperties.LoadProcessDataFromAssetInstance();
        }
        
        private static void SaveInstancePropertiesToBlockReference(this FactoryAssetInstanceModel assetInstance)
        {
            // Without a native object, the save is skipped. Otherwise NativeObject is expected to
            // hold an ObjectId.
            if (assetInstance.NativeObject != null)
            {
                ((ObjectId)assetInstance.NativeObject).UpdateAssetInstancePropertyModel(assetInstance.InstanceProperties);
            }
        }

    }
}
