using Autodesk.Factory.Core.AssetService.Objects;
using Inventor;

namespace Autodesk.Factory.Common.AssetServices
{
    /// <summary>
    /// Connector class look-up for a placed asset (used by ConditionContext).
    /// </summary>
    internal static class Library
    {
        /// <summary>
        /// Finds the connector class stored on the occurrence's asset by name, through the asset data
        /// service as AssetPropertyForm does; the result's IsValid is false when no library holds it.
        /// </summary>
        internal static ConnectorClassInfo FindConnectorClassForOccurrence(ComponentOccurrence occurrence, string connectorClassName)
        {
            return AssetDataService.FindConnectorClass(connectorClassName);
        }
    }
}
