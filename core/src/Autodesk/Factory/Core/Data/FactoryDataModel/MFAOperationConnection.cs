using System;
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>A transport link of the data model (TranspotationType: the name the data model uses).</summary>
    [Serializable]
    public partial class MFAOperationConnection
    {
        public double Speed { get; set; }
        public double CostRate { get; set; }
        public double LoadTime { get; set; }
        public double UnloadTime { get; set; }
        public string TranspotationType { get; set; }
        public bool IsBidirectional { get; set; }
        public bool IsContinuous { get; set; }
        public int RoutingType { get; set; }
    }
}
