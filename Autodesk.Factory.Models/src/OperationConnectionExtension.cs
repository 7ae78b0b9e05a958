using System;
using dm = Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Models
{
    /// <summary>
    /// Copies stored data-model values onto a connection that already exists in the drawing.
    /// </summary>
    public static class OperationConnectionExtension
    {
        /// <summary>
        /// Sets all of the common properties for the OperationConnection to the equivalent properties in the MFAOperationConnection data model entry
        /// </summary>
        /// <param name="operationConnection">The OperationConnection to load</param>
        /// <param name="dmOperationConnection">the MFAOperationConnection to load basic properties for</param>
        public static void SetBasicProperties(this OperationConnection operationConnection, dm.MFAOperationConnection dmOperationConnection)
        {
            // A missing data-model entry leaves the connection unchanged.
            if (dmOperationConnection == null)
                return;

            operationConnection.Speed = dmOperationConnection.Speed;
            operationConnection.CostRate = dmOperationConnection.CostRate;
            operationConnection.LoadTime = dmOperationConnection.LoadTime;
            operationConnection.UnloadTime = dmOperationConnection.UnloadTime;
            // The Guid constructor throws if the stored transport type string is null or not a
            // valid Guid, after the earlier properties are already written.
            operationConnection.TransportationType = new Guid(dmOperationConnection.TranspotationType);
            operationConnection.IsBidirectional = dmOperationConnection.IsBidirectional;
            operationConnection.IsContinuous = dmOperationConnection.IsContinuous;
            // The routing type is passed through as its integer value and becomes the connection's
            // path mode.
            operationConnection.ConnectionPathMode = (int)dmOperationConnection.RoutingType;
        }
    }
}
