/*
 * Reads and erases the serialized ChainRouteDescriptor kept in an xrecord under a polyline's
 * extension dictionary. Each method starts its own open-close transaction on the polyline's
 * database, so none is needed from the caller. HasRouteIntelligence reads and deserializes the
 * whole descriptor to answer.
 */
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Core.AssetChaining;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.AutoCAD.Core.Utilities
{
    /// <summary>
    /// The route intelligence of an asset chain polyline: its serialized ChainRouteDescriptor,
    /// kept in the xrecord FACT_ROUTE_INTELLIGENCE of the polyline's extension dictionary.
    /// </summary>
    public static class AutoCADAssetChainUtils
    {
        private const string RouteIntelligenceName = "FACT_ROUTE_INTELLIGENCE";

        public static bool HasRouteIntelligence(Polyline polyline)
        {
            return GetRouteIntelligence(polyline) != null;
        }

        public static ChainRouteDescriptor GetRouteIntelligence(Polyline polyline)
        {
            // No extension dictionary means no descriptor, and no transaction is started.
            if (polyline.ExtensionDictionary.IsNull)
            {
                return null;
            }

            using (Transaction transaction = polyline.Database.TransactionManager.StartOpenCloseTransaction())
            {
                var dictionary = (DBDictionary)transaction.GetObject(polyline.ExtensionDictionary, OpenMode.ForRead);
                if (!dictionary.Contains(RouteIntelligenceName))
                {
                    return null;
                }

                var xrecord = (Xrecord)transaction.GetObject(dictionary.GetAt(RouteIntelligenceName), OpenMode.ForRead);
                // The string forms of all xrecord values are joined, so a descriptor split over
                // several entries is rebuilt; null or empty data gives null before deserializing.
                string data = xrecord.Data == null ? string.Empty : string.Concat(xrecord.Data.AsArray().Select(value => value.Value));
                return string.IsNullOrEmpty(data) ? null : SerializableUtil.DeserializeFromString<ChainRouteDescriptor>(data);
            }
        }

        public static void RemoveRouteIntelligence(Polyline polyline)
        {
            if (polyline.ExtensionDictionary.IsNull)
            {
                return;
            }

            using (Transaction transaction = polyline.Database.TransactionManager.StartOpenCloseTransaction())
            {
                var dictionary = (DBDictionary)transaction.GetObject(polyline.ExtensionDictionary, OpenMode.ForRead);
                if (dictionary.Contains(RouteIntelligenceName))
                {
                    // Only the xrecord is erased; the extension dictionary stays on the polyline.
                    transaction.GetObject(dictionary.GetAt(RouteIntelligenceName), OpenMode.ForWrite).Erase();
                }

                // The commit keeps the erase; disposing an open-close transaction without it would
                // undo the change.
                transaction.Commit();
            }
        }
    }
}
