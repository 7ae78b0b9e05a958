using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;

using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.AutoCAD.DatabaseServices;

using System;

namespace Autodesk.Factory.Common.Dwg
{
  public static class ArrayUtilities
  {
    // Xdata registered application name for Factory to persist asset array meta data
    public const string ArrayApplicationName = "FACT_ACAD_ASSETARRAY";

    /// <summary>
    /// Create an asset array meta data tag for the array
    /// </summary>
    public static void TagAssetArray(IntPtr ptrDb, string handle, string referenceKey)
    {
      // Create an AutoCAD database object from database pointer.
      Database dwgDb = (Database)DisposableWrapper.Create(typeof(Database), ptrDb, false);

      // The handle string is read as hexadecimal, so "2A3" becomes 675; a non-hex string throws
      // FormatException and a value above long.MaxValue throws OverflowException.
      long linkHandle = Convert.ToInt64(handle, 16);
      Handle h = new Handle(linkHandle);
      TagAssetArray(dwgDb.GetObjectId(false, h, 0), referenceKey);
    }

    /// <summary>
    /// Create an asset array meta data tag for the array
    /// </summary>
    public static void TagAssetArray(ObjectId arrayId, string referenceKey)
    {
      Database db = arrayId.Database;
      using (Transaction trans = db.TransactionManager.StartTransaction())
      {
        BlockReference br = (BlockReference)arrayId.GetObject(OpenMode.ForWrite);
        // The application name must be registered in this database before XData naming it can be
        // assigned to an entity.
        XDataUtilities.RegisterApplicationName(ArrayApplicationName, db);

        using (ResultBuffer rBuffer = new ResultBuffer())
        {
          // The registered application name has to be the first entry of the buffer so the XData
          // is filed under that application.
          rBuffer.AddValue(ArrayApplicationName, DxfCode.ExtendedDataRegAppName);
          rBuffer.AddValue(referenceKey, DxfCode.ExtendedDataAsciiString);

          // Update the block, and set its XData.
          br.XData = rBuffer;
        }

        trans.Commit();
      }
    }

    public static bool IsAssetArray(ObjectId objectId)
    {
      if (AssocArray.IsAssociativeArray(objectId))
      {
        AssocArray assocArr = AssocArray.GetAssociativeArray(objectId);
        
        //with these types of arrays, we can't move individual objects within the array
        if (assocArr.GetParameters() is AssocArrayPolarParameters) return false;

        foreach (object obj in assocArr.SourceEntities)
        {
          ObjectId sourceObjId = (ObjectId)obj;

          // One asset instance among the source entities is enough to count the whole array as an
          // asset array.
          if (DwgAssetIdentifier.IsAssetInstance(sourceObjId))
            return true;
        }
      }
      
      return false;
    }

    /// <summary>
    /// Determines if an array is paired with factories asset array meta data
    /// </summary>
    public static bool IsArrayPaired(ObjectId arrayId)
    {
      Database db = arrayId.Database;

      // The transaction is never committed because the block is only read, so disposing it changes
      // nothing.
      using (db.TransactionManager.StartTransaction())
      {
        BlockReference block = (BlockReference)arrayId.GetObject(OpenMode.ForRead);
        return XDataUtilities.HasXData(block, ArrayApplicationName);
      }
    }

    /// <summary>
    /// Gets reference key from asset array meta data
    /// </summary>
    public static string ReferenceKeyFromArray(ObjectId arrayId)
    {
      Database db = arrayId.Database;

      using (db.TransactionManager.StartTransaction())
      {
        BlockReference block = (BlockReference)arrayId.GetObject(OpenMode.ForRead);
        ResultBuffer xData = block.GetXDataForApplication(ArrayApplicationName);

        if(xData != null)
        foreach (TypedValue datum in xData.AsArray())
        {
          // Handle code = "1000"
          if (datum.TypeCode == (short)DxfCode.ExtendedDataAsciiString)
          {
            // Only the first ASCII string entry is returned, so any later strings stored under
            // this application are ignored.
            return (string)datum.Value;
          }
        }
      }

      // An empty string means the block carries no XData for this application or none of its
      // entries is an ASCII string.
      return string.Empty;
    }
  }
}
