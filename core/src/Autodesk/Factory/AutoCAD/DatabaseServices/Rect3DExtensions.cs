using System.Windows.Media.Media3D;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Common.Dwg;

namespace Autodesk.Factory.AutoCAD.DatabaseServices
{
    public static class Rect3DExtensions
    {
        /// <summary>The box in centimetres (the data model's unit) from the drawing's units.</summary>
        public static Rect3D ToCM(this Rect3D rect, Database database)
        {
            if (rect.IsEmpty) return rect;
            double f = DatabaseUtilities.GetUnitsConversionFactor(database);
            return new Rect3D(rect.X / f, rect.Y / f, rect.Z / f, rect.SizeX / f, rect.SizeY / f, rect.SizeZ / f);
        }
    }
}
