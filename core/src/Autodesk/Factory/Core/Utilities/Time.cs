using System;

namespace Autodesk.Factory.Core.Utilities
{
    /// <summary>A duration with its unit.</summary>
    [Serializable]
    public class Time
    {
        public double Value { get; set; }
        public TimeUnit Unit { get; set; }
    }
}
