/*
 * Carries the display text and ConnectorClassInfo of the node chosen in ConnectorClassComboBox to
 * ConnectorClassSelected handlers.
 */
using Autodesk.Factory.Core.AssetService.Objects;
using System;

namespace Autodesk.Factory.Common.UI
{
    /// <summary>
    /// Connector class selection event args.
    /// </summary>
    internal class ConnectorClassEventArgs : EventArgs
    {
        /// <summary>
        /// ConnectorClassComboBox passes an empty ConnectorClassInfo, never null, when the node's
        /// Tag holds none.
        /// </summary>
        internal ConnectorClassEventArgs(string connectorClassName, ConnectorClassInfo connectorClassInfo)
        {
            ConnectorClassName = connectorClassName;
            ConnectorClassInfo = connectorClassInfo;
        }

        internal string ConnectorClassName
        {
            get;
            set;
        }

        internal ConnectorClassInfo ConnectorClassInfo
        {
            get;
            set;
        }
    }
}
