using System;

namespace Autodesk.Factory.Core.Utilities
{
    /// <summary>A speed with its unit.</summary>
    [Serializable]
    public class Speed
    {
        public double Value { get; set; }
        public SpeedUnit Unit { get; set; }
    }
}
