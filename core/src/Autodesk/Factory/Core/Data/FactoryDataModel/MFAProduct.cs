using System;
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>A product of the data model, with the handle of its drawing object.</summary>
    [Serializable]
    public partial class MFAProduct
    {
        public string Id { get; set; }
        public long CADEntityHandle { get; set; }
    }
}
