// The product's own asset chaining (missing from the sources), from its callers: a route drawn in a
// layout (its pieces, height and layer) and, once parsed, the chain members placed along it.
using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetChaining
{
    public class AssetChainPolyline
    {
        public ChainRouteDescriptor RouteDescriptor { get; set; }
        public double Elevation { get; set; }
        public string DefaultLayer { get; set; }
        public bool Closed { get; set; }
        public List<AssetChainPolylineSegment> Segments { get; } = new List<AssetChainPolylineSegment>();
        public List<ChainSegment> ChainSegments { get; } = new List<ChainSegment>();
        public List<FactoryAssetInstanceModel> AssetInstances { get; } = new List<FactoryAssetInstanceModel>();
        public List<FactoryLayerModel> Layers { get; } = new List<FactoryLayerModel>();

        public void AddLineSegment(AssetChainPolylineSegment segment)
        {
            Segments.Add(segment);
        }
    }
}
