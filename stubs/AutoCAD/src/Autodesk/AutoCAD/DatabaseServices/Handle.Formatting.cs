// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial struct Handle
    {
        public string ToString(System.IFormatProvider provider) => Value.ToString("X", provider);
    }
}
