// The product's own spreadsheet row models of the layout exchange (missing from the sources), written from their callers.
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>The key-parameter sheet (map ExcelKeyParameterModel_Map), rows keyed by InstanceID.</summary>
    public class ExcelKeyParameterModel
    {
        public List<ExcelAssetKeyParameter> KeyParameterList { get; set; }
    }
}
