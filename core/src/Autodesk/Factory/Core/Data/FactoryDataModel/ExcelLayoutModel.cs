// The product's own spreadsheet row models of the layout exchange (missing from the sources), written from their callers.
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>The asset-instance sheet (map ExcelLayoutModel_Map).</summary>
    public class ExcelLayoutModel
    {
        public List<ExcelAssetInstanceModel> AssetInstanceList { get; set; }
    }
}
