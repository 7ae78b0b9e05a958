// Stand-in for the AutoCAD colour API (Autodesk.AutoCAD.Colors).
using System.Collections.Generic;
namespace Autodesk.AutoCAD.Colors
{
    public class TransparencyCollection : List<Transparency> { }
}
