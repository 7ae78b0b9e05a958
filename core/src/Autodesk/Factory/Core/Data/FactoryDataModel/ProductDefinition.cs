using System;
using System.Windows.Media;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>A product a station's operations use: its outside id, name and flow-item colour.</summary>
    [Serializable]
    public class ProductDefinition
    {
        public string OuterId { get; set; }
        public string Name { get; set; }
        public Color Color { get; set; }
    }
}
