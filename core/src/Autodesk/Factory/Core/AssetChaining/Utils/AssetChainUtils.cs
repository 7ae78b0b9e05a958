// The product's own asset chaining (missing from the sources), from its callers: a route becomes one
// chain member per piece: a straight member (key parameter Length) or a curve (Radius, Angle in degrees),
// each starting where the previous one ends, on the route's layer.
using System;
using System.Globalization;
using System.Windows.Media.Media3D;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetChaining.Utils
{
    public static class AssetChainUtils
    {
        public const string StartConnectorName = "Start";
        public const string EndConnectorName = "End";

        public static void ParseAssetChain(AssetChainPolyline polyline)
        {
            polyline.ChainSegments.Clear();
            polyline.AssetInstances.Clear();
            polyline.Layers.Clear();
            if (polyline.RouteDescriptor == null || polyline.Segments.Count == 0)
                return;
            string layer = string.IsNullOrEmpty(polyline.DefaultLayer) ? "0" : polyline.DefaultLayer;
            polyline.Layers.Add(new FactoryLayerModel { LayerName = layer, LayerOn = true });

            foreach (AssetChainPolylineSegment piece in polyline.Segments)
            {
                Vector3D chord = piece.EndPoint - piece.StartPoint;
                chord.Z = 0;
                if (chord.Length == 0)
                    continue;
                Vector3D direction = chord;
                if (piece.IsArc)
                {
                    // The tangent at the start is the chord turned back by half the sweep.
                    double half = -piece.Angle / 2;
                    direction = new Vector3D(chord.X * Math.Cos(half) - chord.Y * Math.Sin(half), chord.X * Math.Sin(half) + chord.Y * Math.Cos(half), 0);
                }
                direction.Normalize();
                polyline.ChainSegments.Add(new ChainSegment
                {
                    StartConnector = new ChainConnector { FamilyConnector = StartConnectorName },
                    EndConnector = new ChainConnector { FamilyConnector = EndConnectorName },
                    StartConnectorLocation = new Point3D(piece.StartPoint.X, piece.StartPoint.Y, polyline.Elevation),
                    StartConnectorDirection = direction,
                    IsStandard = !piece.IsArc
                });

                var instance = new FactoryAssetInstanceModel
                {
                    EntityId = Guid.NewGuid().ToString(),
                    LayerName = layer
                };
                instance.Recipe.AssetID = polyline.RouteDescriptor.AssetChainFamilyId.ToString();
                if (piece.IsArc)
                {
                    instance.KeyParameterList.Add(new AssetKeyParameter { Name = "Radius", Value = piece.Radius.ToString(CultureInfo.InvariantCulture) });
                    instance.KeyParameterList.Add(new AssetKeyParameter { Name = "Angle", Value = (Math.Abs(piece.Angle) * 180 / Math.PI).ToString(CultureInfo.InvariantCulture) });
                }
                else
                {
                    instance.KeyParameterList.Add(new AssetKeyParameter { Name = "Length", Value = chord.Length.ToString(CultureInfo.InvariantCulture) });
                }
                polyline.AssetInstances.Add(instance);
            }
        }
    }
}
