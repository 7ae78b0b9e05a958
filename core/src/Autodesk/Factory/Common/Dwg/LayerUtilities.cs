using System;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Common.Dwg
{
    /// <summary>Layer look-ups by name and handle, and the factory flag kept on a layer.</summary>
    public static class LayerUtilities
    {
        /// <summary>The application whose xdata on a layer says its colour applies to the 3D assets on it.</summary>
        public const string FactoryLayerApplicationName = "FACT_LAYER";

        /// <summary>The layer of that name; made (with the colour, if given) when missing. Null for an empty name.</summary>
        public static ObjectId GetOrCreateLayerByName(Database database, string layerName, FactoryLayerColor color = null)
        {
            if (string.IsNullOrEmpty(layerName)) return ObjectId.Null;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var table = (LayerTable)transaction.GetObject(database.LayerTableId, OpenMode.ForRead);
                if (table.Has(layerName)) return table[layerName];
                table.UpgradeOpen();
                var layer = new LayerTableRecord { Name = layerName };
                if (color != null) layer.Color = Color.FromRgb(color.Red, color.Green, color.Blue);
                var id = table.Add(layer);
                transaction.AddNewlyCreatedDBObject(layer, true);
                transaction.Commit();
                return id;
            }
        }

        /// <summary>The layer with that handle (hexadecimal), or a null id when the drawing has no such layer.</summary>
        public static ObjectId GetLayerByHandle(Database database, string layerHandle)
        {
            long value;
            if (!long.TryParse(layerHandle, System.Globalization.NumberStyles.HexNumber, null, out value)) return ObjectId.Null;
            ObjectId id;
            if (!database.TryGetObjectId(new Handle(value), out id) || id.IsErased) return ObjectId.Null;
            return id.GetObject(OpenMode.ForRead) is LayerTableRecord ? id : ObjectId.Null;
        }

        /// <summary>
        /// Whether the id is a live layer (the layers a model lists); <paramref name="isFactoryLayer"/>
        /// says whether it carries the factory flag (its colour applies to the 3D assets).
        /// </summary>
        public static bool GetFactoryLayerInfo(ObjectId layerId, Transaction transaction, out bool isFactoryLayer)
        {
            isFactoryLayer = false;
            var layer = layerId.IsErased ? null : transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;
            if (layer == null) return false;
            isFactoryLayer = layer.GetXDataForApplication(FactoryLayerApplicationName) != null;
            return true;
        }
    }
}
