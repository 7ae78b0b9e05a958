// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The parameters of a polar (about a centre) associative array.</summary>
    [Serializable]
    public class AssocArrayPolarParameters : AssocArrayParameters
    {
    }
}
