namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>How parts arrive at a source station: released by hand, or when the previous cycle completes.</summary>
    public enum StationArrivalStyle { Manually = 0, Automatically = 1 }
}
