// The product's own spreadsheet row models of the layout exchange (missing from the sources), written from their callers.
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>The instance-property sheet (map ExcelInstancePropertyModel_Map), rows keyed by InstanceID.</summary>
    public class ExcelInstancePropertyModel
    {
        public List<ExcelProperty> InstancePropertyList { get; set; }
    }
}
