namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>Time units of the process objects (Seconds is the name some callers use for Second).</summary>
    public enum TimeUnitMgd { Second = 0, Minute = 1, Hour = 2, Shift = 3, Seconds = Second }
}
