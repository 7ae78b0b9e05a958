
namespace Autodesk.Factory.Core.Data.Interfaces
{
    /// <summary>A document's length and angle units: factor to data model units and symbol.</summary>
    public class DocUnitInfo
    {
        public double DocLengthUnitFactor { get; set; }

        public string DocLengthUnitString { get; set; }

        public double DocAngleUnitFactor { get; set; }

        public string DocAngleUnitString { get; set; }
    }
}
