// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The parameters of an associative array (rectangular or path when not polar); the stand-in lays out no items.</summary>
    [Serializable]
    public class AssocArrayParameters
    {
    }
}
