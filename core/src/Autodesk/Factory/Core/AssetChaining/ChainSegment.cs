// The product's own asset chaining (missing from the sources), from its callers: where one chain member
// goes: its start connector's location and direction along the route, and the connectors it joins by.
using System.Windows.Media.Media3D;

namespace Autodesk.Factory.Core.AssetChaining
{
    public class ChainSegment
    {
        public ChainConnector StartConnector { get; set; }
        public ChainConnector EndConnector { get; set; }
        public Point3D StartConnectorLocation { get; set; }
        public Vector3D StartConnectorDirection { get; set; }

        /// <summary>A straight member of the family's standard shape (curves are not standard).</summary>
        public bool IsStandard { get; set; }
    }
}
