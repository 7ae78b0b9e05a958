
namespace Autodesk.Factory.Core.Utilities
{
    /// <summary>PerMin: metres per minute, the internal speed unit.</summary>
    public enum SpeedUnit { MetersPerSecond = 0, PerMin = 1 }
}
