namespace Autodesk.Factory.Common.Dwg
{
    /// <summary>
    /// Start of the drawing-database runtime for the factory's DWG work (Global.InitializeAcDbMgd):
    /// the same start as the programs' ApplicationServices.InitializeAcDbMgd.
    /// </summary>
    internal static class Runtime
    {
        internal static void InitializeAcDbMgd() => ApplicationServices.InitializeAcDbMgd();
    }
}
