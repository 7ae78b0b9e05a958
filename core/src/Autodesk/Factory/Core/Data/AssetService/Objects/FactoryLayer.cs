// The product's own automatic layer setting of an asset (missing from the sources): layer name and
// AutoCAD colour index.
namespace Autodesk.Factory.Core.Data.AssetService.Objects
{
    public class FactoryLayer
    {
        public string Name { get; set; }
        public byte ColorIndex { get; set; } = 7;
    }
}
