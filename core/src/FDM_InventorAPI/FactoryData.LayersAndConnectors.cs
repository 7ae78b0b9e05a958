using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Inventor;

namespace FDM_InventorAPI
{
    public static partial class FactoryData
    {
        private const string CurrentLayerName = "CurrentLayer";

        /// <summary>The layer new objects of the layout go on ("0" when none was chosen).</summary>
        public static string GetCurrentLayerName(Document document)
        {
            string name = GetAttribute(document.AttributeSets, LayoutSetName, CurrentLayerName);
            return string.IsNullOrEmpty(name) ? "0" : name;
        }

        /// <summary>A connector's frame on the placed asset: the asset document's user coordinate system
        /// named by the connector, placed with the occurrence; null when the asset has no connector of that
        /// name.</summary>
        public static Matrix GetConnectorTransform(ComponentOccurrence occurrence, string connectorName)
        {
            foreach (UserCoordinateSystem connector in occurrence.Definition.UserCoordinateSystems)
            {
                if (connector.Name != connectorName)
                    continue;
                Matrix matrix = connector.Transformation;
                matrix.TransformBy(occurrence.Transformation);
                return matrix;
            }
            return null;
        }

        /// <summary>Records that two assets are joined at these connectors (each side names the other's
        /// instance id and connector).</summary>
        public static void ConnectAssetInstances(ComponentOccurrence first, string firstConnector, ComponentOccurrence second, string secondConnector)
        {
            SetInstanceValues(first, new Dictionary<string, string> { { "Connection_" + firstConnector, GetAssetInstanceId(second) + ":" + secondConnector } });
            SetInstanceValues(second, new Dictionary<string, string> { { "Connection_" + secondConnector, GetAssetInstanceId(first) + ":" + firstConnector } });
        }
    }
}
