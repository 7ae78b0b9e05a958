namespace Autodesk.Factory.Common.Dwg
{
    /// <summary>
    /// Start of the drawing-database runtime for the factory's DWG work (Global.InitializeAcDbMgd).
    /// The database here is in memory and needs no start-up, so there is nothing to do.
    /// </summary>
    internal static class Runtime
    {
        internal static void InitializeAcDbMgd()
        {
        }
    }
}
