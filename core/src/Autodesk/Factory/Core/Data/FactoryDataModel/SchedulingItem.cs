
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>One release of a source station's schedule: at Time, Quantity parts.</summary>
    public class SchedulingItem
    {
        public double Time { get; set; }

        public long Quantity { get; set; }
    }
}
