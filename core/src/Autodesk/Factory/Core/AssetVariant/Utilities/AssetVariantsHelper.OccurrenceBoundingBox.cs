// The product's own variant helper: the occurrence bounding box (missing from the sources).
using System.Windows.Media.Media3D;

namespace Autodesk.Factory.Core.AssetVariant.Utilities
{
    public static partial class AssetVariantsHelper
    {
        /// <summary>The occurrence's range box in assembly space.</summary>
        public static Rect3D GetInventorOccurrenceBoundingBox(Inventor.ComponentOccurrence occurrence)
        {
            Inventor.Box box = occurrence.RangeBox;
            return new Rect3D(box.MinPoint.X, box.MinPoint.Y, box.MinPoint.Z,
                box.MaxPoint.X - box.MinPoint.X, box.MaxPoint.Y - box.MinPoint.Y, box.MaxPoint.Z - box.MinPoint.Z);
        }
    }
}
