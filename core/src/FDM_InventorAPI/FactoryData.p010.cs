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

        /// <summary>A connector's frame on the placed asset (kept like the pivot, as 16 numbers); null when
        /// the asset has no connector of that name.</summary>
        public static Matrix GetConnectorTransform(ComponentOccurrence occurrence, string connectorName)
        {
            string data = GetInstanceValue(occurrence, "Connector_" + connectorName);
            if (String.IsNullOrEmpty(data))
                return null;
            double[] values = data.Split(' ').Select(v => Double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            Matrix matrix = GetApplication(occurrence).TransientGeometry.CreateMatrix();
            matrix.PutMatrixData(ref values);
            return matrix;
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
