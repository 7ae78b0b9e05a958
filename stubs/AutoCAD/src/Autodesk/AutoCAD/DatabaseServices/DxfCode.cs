// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DxfCode { Invalid = -9999, Start = 0, Text = 1, XTextString = 3, Int16 = 70, Int32 = 90, Real = 40, Handle = 5, SoftPointerId = 330, HardPointerId = 340, ExtendedDataAsciiString = 1000, ExtendedDataRegAppName = 1001, ExtendedDataReal = 1040, ExtendedDataInteger16 = 1070, ExtendedDataInteger32 = 1071 }
}
