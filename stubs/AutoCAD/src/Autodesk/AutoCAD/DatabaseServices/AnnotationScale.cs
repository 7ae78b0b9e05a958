// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>An annotation scale: paper units to drawing units.</summary>
    [Serializable]
    public class AnnotationScale
    {
        public string Name { get; set; } = "1:1";
        public double PaperUnits { get; set; } = 1.0;
        public double DrawingUnits { get; set; } = 1.0;
        /// <summary>Paper units per drawing unit.</summary>
        public double Scale => PaperUnits / DrawingUnits;
    }
}
