/*
 * Writes and reads a sub-layout's id and name as xdata under FACT_ACAD_SUBLAYOUT on a block
 * reference, inside the caller's transaction. The setter writes each name string followed by its
 * value, and the getter looks the values up by those names through XDataUtilities. A reference
 * counts as a sub-layout instance when a non-empty id is read back, so an empty or null id written
 * by the setter reads as no sub-layout.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.DwgResources;

namespace Autodesk.Factory.AutoCAD.Core.Utilities
{
    /// <summary>
    /// Marks xref block references as factory sub-layout instances: the sub-layout's id and name
    /// are kept as LAYOUT_ID/LAYOUT_NAME xdata pairs of the reference.
    /// </summary>
    public static class SubLayoutUtils
    {
        private const string SublayoutApplicationName = "FACT_ACAD_SUBLAYOUT";
        private const string LayoutIdName = "LAYOUT_ID";
        private const string LayoutNameName = "LAYOUT_NAME";

        public static bool GetFactorySublayoutInfo(ObjectId blockRefId, Transaction transaction, out string layoutId, out string layoutName)
        {
            // The xdata is null when the reference has none for this application; it is handed to
            // XDataUtilities as is.
            ResultBuffer xdata = transaction.GetObject(blockRefId, OpenMode.ForRead).GetXDataForApplication(SublayoutApplicationName);
            // A missing or non-string value becomes an empty string.
            layoutId = XDataUtilities.GetNamedValueInXData(xdata, DxfCode.ExtendedDataAsciiString, LayoutIdName) as string ?? string.Empty;
            layoutName = XDataUtilities.GetNamedValueInXData(xdata, DxfCode.ExtendedDataAsciiString, LayoutNameName) as string ?? string.Empty;
            // Only the id decides; an empty name still counts.
            return !string.IsNullOrEmpty(layoutId);
        }

        public static void SetFactorySublayoutInfo(ObjectId blockRefId, Transaction transaction, string layoutId, string layoutName)
        {
            DBObject blockReference = transaction.GetObject(blockRefId, OpenMode.ForWrite);
            // The application name must be registered before xdata under it is set.
            XDataUtilities.RegisterApplicationName(SublayoutApplicationName, blockReference.Database);
            // Null id or name are stored as empty strings.
            using (ResultBuffer xdata = new ResultBuffer(
                new TypedValue((int)DxfCode.ExtendedDataRegAppName, SublayoutApplicationName),
                new TypedValue((int)DxfCode.ExtendedDataAsciiString, LayoutIdName),
                new TypedValue((int)DxfCode.ExtendedDataAsciiString, layoutId ?? string.Empty),
                new TypedValue((int)DxfCode.ExtendedDataAsciiString, LayoutNameName),
                new TypedValue((int)DxfCode.ExtendedDataAsciiString, layoutName ?? string.Empty)))
            {
                // Replaces any earlier sub-layout xdata of this reference; the caller must commit
                // the transaction to keep it.
                blockReference.XData = xdata;
            }
        }

        public static bool IsSublayoutInstance(this BlockReference blockReference, Transaction transaction)
        {
            string layoutId, layoutName;
            return GetFactorySublayoutInfo(blockReference.Id, transaction, out layoutId, out layoutName);
        }
    }
}
